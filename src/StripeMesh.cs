/*
 * Builds a strip mesh from a growing array of points, turning each point into a strip segment only
 * once. lastPosition records how many array entries have been copied. PrepareAssetUpdateData
 * copies the newer entries into a pooled list, and UpdateMeshData appends a segment for each one
 * and returns the list. Changing the points per segment or the dual-sided mode discards the
 * builder and rebuilds from the first point.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using Renderite.Shared;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class StripeMesh : ProceduralMesh
{
	public readonly SyncArray<StripePoint> Points;

	[OldName("Segments")]
	public readonly Sync<int> SegmentPoints;

	public readonly Sync<bool> DualSided;

	private StripBuilder builder;

	// Count of Points entries already copied; it is reset to zero when the builder is cleared or
	// is about to be recreated.
	private int lastPosition;

	private int sides;

	private RawValueList<StripePoint> newPoints;

	public override int Version => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		SegmentPoints.Value = 2;
		DualSided.Value = true;
	}

	protected override void PrepareAssetUpdateData()
	{
		// At least two points per segment are used; a stored 0 or 1 becomes 2.
		sides = Math.Max(2, SegmentPoints);
		if (builder != null && (builder.Points != sides || builder.DualSided != DualSided.Value))
		{
			// The builder will be recreated empty, so every point is copied again.
			lastPosition = 0;
		}
		// The list is borrowed here and returned in UpdateMeshData, so every preparation needs a
		// following update.
		newPoints = Pool.BorrowRawValueList<StripePoint>();
		while (lastPosition < Points.Count)
		{
			newPoints.Add(Points[lastPosition++]);
		}
	}

	protected override void ClearMeshData()
	{
		builder = null;
		lastPosition = 0;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool meshUpdated = false;
		if (builder == null || builder.Points != sides || builder.DualSided != DualSided.Value)
		{
			meshUpdated = true;
			if (builder != null)
			{
				builder.Remove();
			}
			// A new builder starts empty; the whole array was already copied for it during preparation.
			builder = new StripBuilder(meshx, sides, SegmentedBuilder.Ends.Open, SegmentedBuilder.Shading.Flat, DualSided);
			builder.AutoGenerateUV = true;
		}
		for (int i = 0; i < newPoints.Count; i++)
		{
			StripSegment stripSegment = builder.AddSegment();
			meshUpdated = true;
			stripSegment.Position = newPoints[i].position;
			stripSegment.Rotation = newPoints[i].rotation;
			stripSegment.Width = newPoints[i].width;
		}
		Pool.Return(ref newPoints);
		builder.Update();
		uploadHint[MeshUploadHint.Flag.Geometry] = meshUpdated;
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Data saved at type version 0 has SegmentPoints reduced by one after loading, for example
		// a saved 3 becomes 2; data at the current Version 1 is left as is.
		if (control.GetTypeVersion(typeof(StripeMesh)) == 0)
		{
			RunSynchronously(delegate
			{
				SegmentPoints.Value--;
			});
		}
	}
}
