using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// The root of an avatar. Equipped onto the user's root object slot, it sits at the user's root
/// with its scale given in the user's space.
/// </summary>
[Category(new string[] { "Users/Common Avatar System" })]
public class AvatarRoot : Component, IAvatarObject
{
	/// <summary>
	/// The avatar's scale relative to the user's root.
	/// </summary>
	public readonly Sync<float3> Scale;

	public readonly Sync<int> EquipOrderPriority;

	BodyNode IAvatarObject.Node => BodyNode.Root;

	int IAvatarObject.EquipOrderPriority => EquipOrderPriority.Value;

	IEnumerable<BodyNode> IAvatarObject.MutuallyExclusiveNodes => Array.Empty<BodyNode>();

	public AvatarObjectSlot EquippingSlot => ActiveLink?.FindNearestParent<AvatarObjectSlot>();

	public bool IsEquipped => EquippingSlot != null;

	public User ExplicitlyAllowedUser { get; private set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		Scale.Value = float3.One;
	}

	public void ExplicitlyAllowEquip(User user)
	{
		// Only one user can be assigned; assigning another one throws.
		if (ExplicitlyAllowedUser != null && user != ExplicitlyAllowedUser)
		{
			throw new InvalidOperationException("Another user has already been assigned!");
		}
		ExplicitlyAllowedUser = user;
	}

	public void Equip(AvatarObjectSlot slot)
	{
		Slot.LocalPosition = slot.Slot.LocalPointToSpace(float3.Zero, Slot.Parent);
		Slot.LocalRotation = slot.Slot.LocalRotationToSpace(floatQ.Identity, Slot.Parent);
		Slot userSpace = slot.Slot.ActiveUserRoot?.Slot ?? slot.Slot;
		Slot.LocalScale = userSpace.LocalScaleToSpace(Scale.Value, Slot.Parent);
	}

	public void Dequip()
	{
	}

	protected override void OnDispose()
	{
		ExplicitlyAllowedUser = null;
		base.OnDispose();
	}
}
