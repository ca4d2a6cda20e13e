/*
 * Generates a flat ring or ring sector mesh from synced inner and outer radii, segment count, arc,
 * rotation and UV scale. PrepareAssetUpdateData copies these values into private fields,
 * converting the arc from degrees to radians and raising the segment count to at least three.
 * UpdateMeshData reads only those fields and pushes them into a Ring builder. The builder is
 * recreated only when the segment count differs. Radius and Width are derived views that always
 * edit both radii together.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using Renderite.Shared;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class RingMesh : ProceduralMesh
{
	public readonly Sync<floatQ> Rotation;

	public readonly Sync<int> Segments;

	public readonly Sync<float> Arc;

	public readonly Sync<float> InnerRadius;

	public readonly Sync<float> OuterRadius;

	public readonly Sync<float2> UVScale;

	private Ring ring;

	private floatQ _rotation;

	private float _arc;

	private int _segments;

	private float _innerRadius;

	private float _outerRadius;

	private float2 _uvScale;

	public float Radius
	{
		get
		{
			// Midpoint of the two radii; with the defaults 0.9 and 1 this is 0.95.
			return (OuterRadius + InnerRadius) * 0.5f;
		}
		set
		{
			// Both radii shift by the same amount, so Width is unchanged: setting Radius to 2 from
			// 0.95 adds 1.05, giving 1.95 and 2.05.
			float delta = value - Radius;
			InnerRadius.Value += delta;
			OuterRadius.Value += delta;
		}
	}

	public float Width
	{
		get
		{
			return OuterRadius - InnerRadius;
		}
		set
		{
			// The current midpoint stays fixed and the new width is spread evenly around it: width
			// 0.5 at radius 0.95 gives 0.7 and 1.2.
			float radius = Radius;
			float halfWidth = value * 0.5f;
			InnerRadius.Value = radius - halfWidth;
			OuterRadius.Value = radius + halfWidth;
		}
	}

	public float3 Facing
	{
		set
		{
			Sync<floatQ> rotation = Rotation;
			// The direction is negated before LookRotation, so the ring's forward axis points
			// opposite the given facing.
			float3 backward = -value;
			rotation.Value = floatQ.LookRotation(ref backward);
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		InnerRadius.Value = 0.9f;
		OuterRadius.Value = 1f;
		Segments.Value = 16;
		UVScale.Value = float2.One;
		Arc.Value = 360f;
	}

	protected override void PrepareAssetUpdateData()
	{
		_rotation = Rotation;
		// Arc is edited in degrees but the builder gets radians; the default 360 becomes about
		// 6.283.
		_arc = (float)Arc * ((float)Math.PI / 180f);
		// Values below three are raised to three, so zero or negative counts still build a ring.
		_segments = MathX.Max(3, Segments.Value);
		_innerRadius = InnerRadius;
		_outerRadius = OuterRadius;
		_uvScale = UVScale;
	}

	protected override void ClearMeshData()
	{
		ring = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool meshUpdated = false;
		// Only a change in segment count forces a new Ring; every other property updates the
		// existing one in place.
		if (ring == null || ring.Segments != _segments)
		{
			ring?.Remove();
			ring = new Ring(meshx, _segments);
			meshUpdated = true;
		}
		ring.InnerRadius = _innerRadius;
		ring.OuterRadius = _outerRadius;
		ring.Arc = _arc;
		ring.UVScale = _uvScale;
		ring.Rotation = _rotation;
		ring.Update();
		// The geometry flag is set only when the builder was recreated in this call.
		uploadHint[MeshUploadHint.Flag.Geometry] = meshUpdated;
	}
}
