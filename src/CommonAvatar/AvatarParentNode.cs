/*
 * Obsolete avatar object that moves its slot under the equipping slot and puts it back under the
 * original parent on dequip. A newly attached instance logs a warning and destroys itself. When
 * loading finishes, a loaded instance is converted into the newer components and then removed:
 * AvatarRoot with AvatarGroup for the root node, otherwise AvatarPoseNode and AvatarObjectScale.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

[Category(new string[] { "Hidden" })]
[Obsolete]
public class AvatarParentNode : Component, IAvatarObject
{
	public readonly Sync<Renderite.Shared.BodyNode> Node;

	public readonly Sync<bool> DestroyOnDequip;

	public readonly Sync<float3> Scale;

	public readonly Sync<int> EquipOrderPriority;

	// Holds the parent from before Equip so that Dequip can restore it, and is cleared afterwards.
	protected readonly SyncRef<Slot> _originalParent;

	Renderite.Shared.BodyNode IAvatarObject.Node => Node.Value;

	public bool IsEquipped => EquippingSlot != null;

	public AvatarObjectSlot EquippingSlot => ActiveLink?.FindNearestParent<AvatarObjectSlot>();

	public User ExplicitlyAllowedUser { get; private set; }

	int IAvatarObject.EquipOrderPriority => EquipOrderPriority.Value;

	public IEnumerable<Renderite.Shared.BodyNode> MutuallyExclusiveNodes
	{
		get
		{
			yield break;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Scale.Value = float3.One;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		UniLog.Warning("AvatarParentNode is obsolete, please use AvatarPoseNode instead");
		Destroy();
	}

	public void Dequip()
	{
		base.Slot.Parent = _originalParent.Target;
		_originalParent.Target = null;
		if (DestroyOnDequip.Value)
		{
			base.Slot.Destroy();
		}
	}

	public void Equip(AvatarObjectSlot slot)
	{
		// Captured before reparenting, because after the next line Parent is already the equipping
		// slot.
		_originalParent.Target = base.Slot.Parent;
		base.Slot.Parent = slot.Slot;
		base.Slot.LocalPosition = float3.Zero;
		base.Slot.LocalRotation = floatQ.Identity;
		base.Slot.LocalScale = Scale;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Deferred until loading completes, so the Sync values read here hold their saved data.
		control.OnLoaded(this, delegate
		{
			if (DestroyOnDequip.Value)
			{
				base.Slot.AttachComponent<AvatarDestroyOnDequip>();
			}
			if (Node.Value == Renderite.Shared.BodyNode.Root)
			{
				base.Slot.GetComponentOrAttach<AvatarGroup>();
				base.Slot.AttachComponent<AvatarRoot>().Scale.Value = Scale.Value;
			}
			else
			{
				AvatarPoseNode avatarPoseNode = base.Slot.AttachComponent<AvatarPoseNode>();
				avatarPoseNode.Node.Value = Node.Value;
				avatarPoseNode.EquipOrderPriority.Value = EquipOrderPriority.Value;
				// A controller node is marked mutually exclusive with the hand on the same side.
				if (Node.Value == Renderite.Shared.BodyNode.LeftController)
				{
					avatarPoseNode.MutuallyExclusiveNodes.Add(Renderite.Shared.BodyNode.LeftHand);
				}
				if (Node.Value == Renderite.Shared.BodyNode.RightController)
				{
					avatarPoseNode.MutuallyExclusiveNodes.Add(Renderite.Shared.BodyNode.RightHand);
				}
				base.Slot.AttachComponent<AvatarObjectScale>().UserSpaceScale.Value = Scale;
			}
			Destroy();
		});
	}

	protected override void OnDispose()
	{
		ExplicitlyAllowedUser = null;
		base.OnDispose();
	}

	public void ExplicitlyAllowEquip(User user)
	{
		// Only one user can be assigned. Setting it again to the same user is allowed, but a
		// different user throws.
		if (ExplicitlyAllowedUser != null && user != ExplicitlyAllowedUser)
		{
			throw new InvalidOperationException("Another user has already been assigned!");
		}
		ExplicitlyAllowedUser = user;
	}
}
