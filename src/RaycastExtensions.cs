/*
 * Casts a ray that can continue through portals. PortalRaycastAll appends this leg's hits to
 * results and applies hitFilter. If the first new hit's slot carries an IRaycastPortal that
 * accepts the ray, it discards this leg's hits and records a RaycastPortalHit. It then recurses
 * from the exit with the remaining distance, so the final hits read as distances from the original
 * origin.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public readonly struct RaycastPortalHit
{
	public readonly IRaycastPortal portal;

	public readonly RaycastHit hit;

	public readonly float3 exitOrigin;

	public readonly float3 exitDirection;

	/// <summary>
	/// Records the portal, the hit that entered it, and the ray it sent out.
	/// </summary>
	public RaycastPortalHit(IRaycastPortal portal, in RaycastHit hit, in float3 origin, in float3 direction)
	{
		this.portal = portal;
		this.hit = hit;
		exitOrigin = origin;
		exitDirection = direction;
	}
}

public static class RaycastExtensions
{
	public static void PortalRaycastAll(this PhysicsManager physics, in float3 origin, in float3 direction, float maxDistance, List<RaycastHit> results, List<RaycastPortalHit> portalHits = null, Func<ICollider, int, bool> filter = null, Func<RaycastHit, int, bool> hitFilter = null, int maxDepth = 10, bool hitTriggers = false, bool infiniteDistanceThroughPortal = false, int depth = 0)
	{
		int firstIndex = results.Count;
		// Filters receive the current depth, so callers can treat each leg differently.
		physics.RaycastAll(in origin, in direction, maxDistance, results, (ICollider c) => filter?.Invoke(c, depth) ?? true, hitTriggers);
		if (hitFilter != null)
		{
			for (int hitIndex = results.Count - 1; hitIndex >= firstIndex; hitIndex--)
			{
				if (!hitFilter(results[hitIndex], depth))
				{
					results.RemoveAt(hitIndex);
				}
			}
		}
		// Stops when the hop budget is spent or this leg left no hits after filtering.
		if (maxDepth <= 0 || results.Count <= firstIndex)
		{
			return;
		}
		RaycastHit item = results[firstIndex];
		IRaycastPortal component = item.Collider.Slot.GetComponent<IRaycastPortal>();
		if (component != null && component.TransferRay(in item, in direction, out var exitPoint, out var exitDirection, ref filter, ref hitTriggers))
		{
			// With maxDistance 10 and the portal hit at 3, the next leg gets 7. The infinite
			// option applies only to the first portal, because the recursive call passes false.
			float remainingDistance = (infiniteDistanceThroughPortal ? float.MaxValue : (maxDistance - item.Distance));
			if (PhysicsManager.IsValidRaycast(in exitPoint, in exitDirection, remainingDistance))
			{
				// Hits from this leg are removed, because the ray is treated as continuing from
				// the portal's exit instead.
				results.RemoveRange(firstIndex, results.Count - firstIndex);
				portalHits?.Add(new RaycastPortalHit(component, in item, in exitPoint, in exitDirection));
				PortalRaycastAll(physics, in exitPoint, in exitDirection, remainingDistance, results, portalHits, filter, hitFilter, maxDepth - 1, hitTriggers, infiniteDistanceThroughPortal: false, depth + 1);
				for (int i = firstIndex; i < results.Count; i++)
				{
					RaycastHit value = results[i];
					// Shifts the later hits by the portal hit's distance. A hit 2 past a portal
					// reached at 3 becomes 5, and each nested hop adds its own entry distance in
					// turn.
					value.Distance += item.Distance;
					results[i] = value;
				}
			}
		}
	}
}
