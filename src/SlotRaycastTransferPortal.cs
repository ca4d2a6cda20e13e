/*
 * Continues a raycast through a portal by expressing the hit point and direction in this slot's
 * local space and then turning them back into global values from the Exit slot. The ray leaves the
 * exit with the same relative offset and heading it had on entry. Through its ref parameters it
 * can also override trigger hitting and merge its own filter into the caller's filter.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Physics/Extensions" })]
public class SlotRaycastTransferPortal : Component, IRaycastPortal
{
	public readonly SyncRef<Slot> Exit;

	public readonly Sync<bool?> OverrideHitTriggers;

	public readonly SyncDelegate<Func<ICollider, int, bool>> Filter;

	public readonly Sync<FilterCombineMode> FilterMode;

	public bool TransferRay(in RaycastHit hit, in float3 incomingDirection, out float3 exitPoint, out float3 exitDirection, ref Func<ICollider, int, bool> filter, ref bool hitTriggers)
	{
		// With no exit set, the ray's point and direction come back unchanged and false is
		// returned.
		if (Exit.Target == null)
		{
			exitPoint = hit.Point;
			exitDirection = incomingDirection;
			return false;
		}
		float3 point = hit.Point;
		float3 localPoint = Slot.GlobalPointToLocal(in point);
		float3 localDirection = Slot.GlobalDirectionToLocal(in incomingDirection);
		exitPoint = Exit.Target.LocalPointToGlobal(in localPoint);
		exitDirection = Exit.Target.LocalDirectionToGlobal(in localDirection);
		bool? value = OverrideHitTriggers.Value;
		// A null override leaves the caller's trigger setting in place.
		hitTriggers = ((!value.HasValue) ? hitTriggers : value.Value);
		Func<ICollider, int, bool> overrideFilter = Filter.Target;
		if (overrideFilter != null)
		{
			// With no caller filter there is nothing to combine, so the portal filter is used
			// alone.
			if (filter == null || FilterMode.Value == FilterCombineMode.Replace)
			{
				filter = overrideFilter;
			}
			else
			{
				// The old filter goes into a local so the new lambda calls it rather than the
				// reassigned parameter.
				Func<ICollider, int, bool> originalFilter = filter;
				// Any mode not handled here leaves the caller's filter unchanged.
				switch (FilterMode.Value)
				{
				case FilterCombineMode.CombineAND:
					filter = (ICollider collider, int depth) => originalFilter(collider, depth) && overrideFilter(collider, depth);
					break;
				case FilterCombineMode.CombineOR:
					filter = (ICollider collider, int depth) => originalFilter(collider, depth) || overrideFilter(collider, depth);
					break;
				}
			}
		}
		return true;
	}
}
