/*
 * Lets grabbed objects be set flat onto colliders under this surface, trying each configured
 * direction in order. GetReceiveDistance test-places the object along every direction, restores
 * its pose and returns the shortest move. Receive places the object for real, optionally reparents
 * it, and tweens it from where it was released.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Interaction" })]
public class GrabbableReceiverSurface : Component, IGrabbableReceiver, IGrabbableReparentBlock, IInteractionBlock
{
	public readonly Sync<bool> ParentPlaced;

	public readonly SyncRef<Slot> OverrideParent;

	public readonly Sync<float> TweenTime;

	public readonly Sync<float> MaxDistance;

	public readonly Sync<float> Offset;

	public readonly Sync<float> CheckOffset;

	public readonly SyncFieldList<float3> Directions;

	public readonly TagFilter TagFilter;

	public float3 Direction
	{
		get
		{
			// Reading or writing Direction creates the first list entry when the list is empty, so
			// it always maps to index 0.
			if (Directions.Count == 0)
			{
				Directions.Add();
			}
			return Directions[0];
		}
		set
		{
			if (Directions.Count == 0)
			{
				Directions.Add();
			}
			Directions[0] = value;
		}
	}

	public bool DontReparent => true;

	public event Action<IGrabbable, Grabber> OnLocalReceived;

	public int MaxDepth => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		MaxDistance.Value = float.MaxValue;
		TweenTime.Value = 0.1f;
		TagFilter.Mode.Value = ListFilterMode.Blacklist;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// New surfaces start with a single downward direction in local space.
		Direction = float3.Down;
	}

	public void SetupAllAxisDirections()
	{
		// Replaces any existing directions with the six axis directions, which are tried in this
		// order.
		Directions.Clear();
		Directions.Add(float3.Forward);
		Directions.Add(float3.Backward);
		Directions.Add(float3.Up);
		Directions.Add(float3.Down);
		Directions.Add(float3.Left);
		Directions.Add(float3.Right);
	}

	public float? GetReceiveDistance(IGrabbable grabbable, Grabber grabber)
	{
		if (!TagFilter.ValidateTag(grabbable.Slot))
		{
			return null;
		}
		float nearestDistance = float.MaxValue;
		float3 globalPosition = grabbable.Slot.GlobalPosition;
		floatQ globalRotation = grabbable.Slot.GlobalRotation;
		foreach (float3 direction in Directions)
		{
			// PlaceFlat moves the object as a trial. The collider filter admits only colliders
			// whose GetComponentInParents lookup finds this surface.
			if (SlotPositioning.PlaceFlat(grabbable.Slot, Slot.LocalDirectionToGlobal(in direction), Slot.LocalScaleToGlobal(MaxDistance), Slot.LocalScaleToGlobal(Offset), Slot.LocalScaleToGlobal(CheckOffset), (ICollider c) => c.Slot.GetComponentInParents<GrabbableReceiverSurface>() == this))
			{
				nearestDistance = Math.Min(MathX.Distance(grabbable.Slot.GlobalPosition, globalPosition), nearestDistance);
			}
			// Restore the pose after each trial so every direction starts from the release pose
			// and the query leaves the object unmoved.
			grabbable.Slot.GlobalPosition = globalPosition;
			grabbable.Slot.GlobalRotation = globalRotation;
		}
		// float.MaxValue doubles as the no-hit marker, so null means no direction placed the
		// object.
		if (nearestDistance != float.MaxValue)
		{
			return nearestDistance;
		}
		return null;
	}

	public void Receive(IGrabbable grabbable, Grabber grabber)
	{
		float3 startPosition = grabbable.Slot.GlobalPosition;
		floatQ startRotation = grabbable.Slot.GlobalRotation;
		foreach (float3 direction in Directions)
		{
			// The first direction that places the object is used; the remaining directions
			// are skipped, so the object is reparented, tweened and received only once.
			if (SlotPositioning.PlaceFlat(grabbable.Slot, Slot.LocalDirectionToGlobal(in direction), Slot.LocalScaleToGlobal(MaxDistance), Slot.LocalScaleToGlobal(Offset), Slot.LocalScaleToGlobal(CheckOffset), (ICollider c) => c.Slot.GetComponentInParents<GrabbableReceiverSurface>() == this))
			{
				if (ParentPlaced.Value)
				{
					grabbable.Slot.Parent = OverrideParent.Target ?? Slot;
				}
				if (TweenTime.Value > 0f)
				{
					// Convert the release pose into the new parent's local space after
					// reparenting, because the tweens animate the local position and rotation
					// fields from there.
					startPosition = grabbable.Slot.Parent.GlobalPointToLocal(in startPosition);
					startRotation = grabbable.Slot.Parent.GlobalRotationToLocal(in startRotation);
					grabbable.Slot.Position_Field.TweenFrom(startPosition, TweenTime.Value, CurvePreset.Sine, null, null, grabbable.Slot.Parent);
					grabbable.Slot.Rotation_Field.TweenFrom(startRotation, TweenTime.Value, CurvePreset.Sine, null, null, grabbable.Slot.Parent);
				}
				this.OnLocalReceived?.Invoke(grabbable, grabber);
				break;
			}
		}
	}
}
