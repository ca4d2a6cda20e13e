/*
 * Accepts grabbed objects that pass an optional filter, scores each by its world distance from
 * this slot, and reparents received objects under a chosen slot.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Interaction" })]
public class GrabbableParenter : Component, IGrabbableReceiver
{
	public readonly SyncRef<Slot> ParentUnder;

	public readonly SyncDelegate<Func<IGrabbable, bool>> Filter;

	public float? GetReceiveDistance(IGrabbable grabbable, Grabber grabber)
	{
		if (Filter.Target != null && !Filter.Target(grabbable))
		{
			return null;
		}
		return MathX.Distance(Slot.GlobalPosition, grabbable.Slot.GlobalPosition);
	}

	public void Receive(IGrabbable grabbable, Grabber grabber)
	{
		// Without ParentUnder, this slot becomes the parent.
		grabbable.Slot.Parent = ParentUnder.Target ?? Slot;
	}
}
