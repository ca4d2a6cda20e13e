/*
 * Picks the snap point nearest a query point among all snappables whose colliders overlap a sphere
 * around it. For each collider, the first enabled IPointSnappable in its parents or children is
 * asked to snap, after the optional filter. On equal distances the first one found is kept.
 * Returns null and sets snappable to null when nothing qualifies.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public static class SnapHelper
{
	public static float3? GetBestSnapPoint(World world, float3 globalPoint, float checkRadius, out IPointSnappable snappable, Predicate<IPointSnappable> snappableFilter = null)
	{
		List<ICollider> colliders = Pool.BorrowList<ICollider>();
		world.Physics.SphereOverlap(in globalPoint, checkRadius, colliders);
		float3? result = null;
		float bestDistance = float.MaxValue;
		snappable = null;
		foreach (ICollider collider in colliders)
		{
			if (!(collider.Slot.GetComponentInParentsOrChildren<IPointSnappable>((IPointSnappable s) => s.Enabled) is IPointSnappable item) || (snappableFilter != null && !snappableFilter(item)))
			{
				continue;
			}
			item.Snap(globalPoint, out var point, out var _);
			if (point.HasValue)
			{
				float3 value = point.Value;
				float distance = MathX.Distance(in globalPoint, in value);
				if (!result.HasValue || distance < bestDistance)
				{
					result = point;
					snappable = item;
					bestDistance = distance;
				}
			}
		}
		// The borrowed list goes back to the pool before returning.
		Pool.Return(ref colliders);
		return result;
	}
}
