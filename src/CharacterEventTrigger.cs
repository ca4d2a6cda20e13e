/*
 * Raises TriggerEntered or TriggerLeft, passing the center of the other collider's global bounding
 * box, when a character controller's collider starts or stops touching this one. Contacts are
 * ignored while disabled, and when IgnoreParentUser is set, a character under this slot's own
 * active user root is skipped.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Locomotion/Interaction" })]
public class CharacterEventTrigger : CollisionListenerComponent
{
	public readonly SyncDelegateList<Action<float3>> TriggerEntered;

	public readonly SyncDelegateList<Action<float3>> TriggerLeft;

	public readonly Sync<bool> IgnoreParentUser;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Starts true, so the user whose hierarchy holds the trigger doesn't trip it.
		IgnoreParentUser.Value = true;
	}

	protected override void OnContactStart(ICollider collider, ICollider other)
	{
		if (!base.Enabled || !(other.ColliderOwner is CharacterController characterController))
		{
			return;
		}
		// The non-null check keeps two characters outside any user root from counting as the same
		// user.
		if (IgnoreParentUser.Value && base.Slot.ActiveUserRoot != null && characterController.Slot.ActiveUserRoot == base.Slot.ActiveUserRoot)
		{
			return;
		}
		float3 point = other.GlobalBoundingBox.Center;
		foreach (Action<float3> item in TriggerEntered)
		{
			item?.Invoke(point);
		}
	}

	protected override void OnContactEnd(ICollider collider, ICollider other)
	{
		if (!base.Enabled || !(other.ColliderOwner is CharacterController characterController))
		{
			return;
		}
		if (IgnoreParentUser.Value && base.Slot.ActiveUserRoot != null && characterController.Slot.ActiveUserRoot == base.Slot.ActiveUserRoot)
		{
			return;
		}
		float3 point = other.GlobalBoundingBox.Center;
		foreach (Action<float3> item in TriggerLeft)
		{
			item?.Invoke(point);
		}
	}
}
