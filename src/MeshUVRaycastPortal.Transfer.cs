using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class MeshUVRaycastPortal
{
	/// <summary>
	/// A ray that hits a mesh collider continues from where RayExit puts the hit's texture
	/// coordinate (after UVOffset and UVScale; outside 0 to 1 it repeats, or isn't transferred
	/// without RepeatUV), moved Offset along its new direction. OverrideHitTriggers and Filter
	/// change the continued ray's triggers and filter, as FilterMode says.
	/// </summary>
	public bool TransferRay(in RaycastHit hit, in float3 incomingDirection, out float3 exitPoint, out float3 exitDirection, ref Func<ICollider, int, bool> filter, ref bool hitTriggers)
	{
		exitPoint = hit.Point;
		exitDirection = incomingDirection;
		IUVToRayConverter exit = RayExit.Target;
		if (exit == null || !hit.IsMeshCollider)
		{
			return false;
		}
		Triangle triangle = hit.GetTriangle();
		if (triangle.Submesh == null)
		{
			return false;
		}
		float3 point = hit.Collider.Slot.GlobalPointToLocal(in hit.Point);
		float3 barycentric = triangle.GetBarycentricCoordinate(ref point);
		float2 uv = triangle.InterpolateUV0(ref barycentric) * UVScale.Value + UVOffset.Value;
		if (RepeatUV.Value)
		{
			uv = uv.Repeat(1f);
		}
		else if (uv.x < 0f || uv.y < 0f || uv.x > 1f || uv.y > 1f)
		{
			return false;
		}
		exit.UVToRay(uv, out float3 origin, out float3 direction);
		exitDirection = direction;
		exitPoint = origin + direction.Normalized * Offset.Value;
		bool? overrideTriggers = OverrideHitTriggers.Value;
		hitTriggers = overrideTriggers ?? hitTriggers;
		Func<ICollider, int, bool> overrideFilter = Filter.Target;
		if (overrideFilter != null)
		{
			if (filter == null || FilterMode.Value == FilterCombineMode.Replace)
			{
				filter = overrideFilter;
			}
			else
			{
				Func<ICollider, int, bool> originalFilter = filter;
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
