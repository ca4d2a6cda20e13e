/*
 * Raycast portal component whose synced settings hold an exit converter, UV offset, scale and
 * repeat, a distance offset, a trigger override and a filter with a combine mode. OnAwake sets the
 * offset to 0.001, the UV offset to zero, the UV scale to one and turns repeat on.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Physics/Extensions" })]
public partial class MeshUVRaycastPortal : Component, IRaycastPortal
{
	public readonly Sync<float> Offset;

	public readonly SyncRef<IUVToRayConverter> RayExit;

	public readonly Sync<float2> UVOffset;

	public readonly Sync<float2> UVScale;

	public readonly Sync<bool> RepeatUV;

	public readonly Sync<bool?> OverrideHitTriggers;

	public readonly SyncDelegate<Func<ICollider, int, bool>> Filter;

	public readonly Sync<FilterCombineMode> FilterMode;

	protected override void OnAwake()
	{
		base.OnAwake();
		UVOffset.Value = float2.Zero;
		UVScale.Value = float2.One;
		Offset.Value = 0.001f;
		RepeatUV.Value = true;
	}

	bool IRaycastPortal.TransferRay(in RaycastHit hit, in float3 incomingDirection, out float3 exitPoint, out float3 exitDirection, ref Func<ICollider, int, bool> filter, ref bool hitTriggers)
	{
		// Forwards every argument unchanged to the class's own TransferRay, including the by-ref
		// filter and hitTriggers, which it may replace for the next leg.
		return TransferRay(in hit, in incomingDirection, out exitPoint, out exitDirection, ref filter, ref hitTriggers);
	}
}
