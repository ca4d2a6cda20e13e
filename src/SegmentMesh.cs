/*
 * Builds a thin tube between two endpoints stored in the slot's local space, using a selectable
 * shading mode. The Global properties convert points through the slot's transform, and
 * CreateSegment attaches such a mesh with an emissive material. UpdateMeshData keeps a two-segment
 * TubeBuilder, rebuilding it only when the stored shading type differs, and feeds it the stored
 * positions and radius.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using Renderite.Shared;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class SegmentMesh : ProceduralMesh
{
	public readonly Sync<float> Radius;

	public readonly Sync<float3> PointA;

	public readonly Sync<float3> PointB;

	public readonly TransformRelayRef SlotA;

	public readonly TransformRelayRef SlotB;

	public readonly Sync<SegmentedBuilder.Shading> Shading;

	private TubeBuilder tube;

	private TubeSegment point0;

	private TubeSegment point1;

	private float3 _pos0;

	private float3 _pos1;

	private float _radius;

	private SegmentedBuilder.Shading _shading;

	public float3 LocalPointA
	{
		get
		{
			return PointA;
		}
		set
		{
			PointA.Value = value;
		}
	}

	public float3 LocalPointB
	{
		get
		{
			return PointB;
		}
		set
		{
			PointB.Value = value;
		}
	}

	public float3 GlobalPointA
	{
		get
		{
			// The point is kept in local space, so this result follows the slot's current
			// transform and changes whenever the slot moves.
			return base.Slot.LocalPointToGlobal(PointA);
		}
		set
		{
			PointA.Value = base.Slot.GlobalPointToLocal(in value);
		}
	}

	public float3 GlobalPointB
	{
		get
		{
			return base.Slot.LocalPointToGlobal(PointB);
		}
		set
		{
			PointB.Value = base.Slot.GlobalPointToLocal(in value);
		}
	}

	protected override void OnAwake()
	{
		Radius.Value = 0.01f;
	}

	protected override void ClearMeshData()
	{
		tube = null;
		point0 = null;
		point1 = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool meshUpdated = false;
		// Shading is passed to the TubeBuilder constructor, so a differing shading value can only
		// be applied by building a new tube.
		if (tube == null || _shading != tube.ShadingType)
		{
			tube?.Remove();
			tube = new TubeBuilder(meshx, 6, SegmentedBuilder.Ends.Stroke, _shading);
			tube.AutoOrientSegments = true;
			tube.AutoGenerateUV = true;
			// Exactly two segments are added, one for each end; later updates only move and resize
			// them.
			point0 = tube.AddSegment();
			point1 = tube.AddSegment();
			meshUpdated = true;
		}
		// Values pass through FilterInvalid before reaching the tube, and the filtered result is
		// written back to the field.
		_pos0 = _pos0.FilterInvalid();
		_pos1 = _pos1.FilterInvalid();
		_radius = _radius.FilterInvalid();
		point0.Position = _pos0;
		point1.Position = _pos1;
		point0.Radius = _radius;
		point1.Radius = _radius;
		tube.Update();
		uploadHint[MeshUploadHint.Flag.Geometry] = meshUpdated;
	}

	public static SegmentMesh CreateSegment(Slot s, float3 pointA, float3 pointB, float radius, colorX color)
	{
		// Meshes are not attached directly to a root slot; a child named Segments is found or
		// created instead, so repeated calls share that child.
		if (s.IsRootSlot)
		{
			s = s.FindChildOrAdd("Segments");
		}
		// Albedo is black and the requested color goes into the emissive channel.
		PBS_Metallic material = s.AttachComponent<PBS_Metallic>();
		material.AlbedoColor.Value = colorX.Black;
		material.EmissiveColor.Value = color;
		SegmentMesh segmentMesh = s.AttachMesh<SegmentMesh>(material);
		segmentMesh.Radius.Value = radius;
		// Points are given in world space and converted by the Global setters, so they depend on
		// the slot's transform at the moment of the call.
		segmentMesh.GlobalPointA = pointA;
		segmentMesh.GlobalPointB = pointB;
		return segmentMesh;
	}
}
