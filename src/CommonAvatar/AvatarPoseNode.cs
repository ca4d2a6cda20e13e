using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Marks a slot of an avatar as the part for one body node (head, a hand, a foot, the view...).
/// Once equipped onto the user's object slot of that node, the slot follows the object slot's pose
/// (after its pose filters) every update, through drives of its position and rotation.
/// </summary>
[Category(new string[] { "Users/Common Avatar System" })]
[DefaultUpdateOrder(-6000)]
public class AvatarPoseNode : Component, IAvatarObject
{
	public readonly Sync<BodyNode> Node;

	public readonly Sync<int> EquipOrderPriority;

	/// <summary>
	/// Nodes whose objects are taken off when this node is equipped (a controller takes off the
	/// hand of its side).
	/// </summary>
	public readonly SyncFieldList<BodyNode> MutuallyExclusiveNodes;

	protected readonly FieldDrive<float3> _position;

	protected readonly FieldDrive<floatQ> _rotation;

	BodyNode IAvatarObject.Node => Node.Value;

	int IAvatarObject.EquipOrderPriority => EquipOrderPriority.Value;

	IEnumerable<BodyNode> IAvatarObject.MutuallyExclusiveNodes => MutuallyExclusiveNodes;

	public AvatarObjectSlot EquippingSlot => ActiveLink?.FindNearestParent<AvatarObjectSlot>();

	public bool IsEquipped => EquippingSlot != null;

	/// <summary>
	/// An enabled node that isn't equipped yet can take a node that comes in later (a tracker).
	/// </summary>
	public bool CanEquip => Enabled && !IsEquipped;

	public User ExplicitlyAllowedUser { get; private set; }

	public void ExplicitlyAllowEquip(User user)
	{
		// Only one user can be assigned. Assigning the same user again is allowed, but a different
		// user, or null, throws.
		if (ExplicitlyAllowedUser != null && user != ExplicitlyAllowedUser)
		{
			throw new InvalidOperationException("Another user has already been assigned!");
		}
		ExplicitlyAllowedUser = user;
	}

	public void Equip(AvatarObjectSlot slot)
	{
		_position.Target = Slot.Position_Field;
		_rotation.Target = Slot.Rotation_Field;
	}

	/// <summary>
	/// The slot keeps the last pose it had and is free again.
	/// </summary>
	public void Dequip()
	{
		_position.Target = null;
		_rotation.Target = null;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		AvatarObjectSlot equippingSlot = EquippingSlot;
		if (equippingSlot == null)
		{
			return;
		}
		equippingSlot.GetFilteredPose(Slot.Parent, out float3 position, out floatQ rotation);
		if (_position.IsLinkValid)
		{
			Slot.LocalPosition = position;
		}
		if (_rotation.IsLinkValid)
		{
			Slot.LocalRotation = rotation;
		}
	}

	protected override void OnDispose()
	{
		ExplicitlyAllowedUser = null;
		base.OnDispose();
	}
}
