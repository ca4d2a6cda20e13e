/*
 * Sweeps a tube of constant radius along the Points curve. PrepareAssetUpdateData samples the
 * curve into a pooled list at evenly spaced positions. UpdateMeshData moves one tube segment onto
 * each sample and returns the list to the pool, so each update must follow a prepare. The
 * TubeBuilder and its segments are reused until the side count changes, fewer samples are needed,
 * or ClearMeshData drops them.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class BezierTubeMesh : ProceduralMesh
{
	public readonly Sync<float> Radius;

	public readonly SyncCurve<float3> Points;

	[OldName("Sides")]
	public readonly Sync<int> SegmentPoints;

	public readonly Sync<int> StepsPerUnitLength;

	private List<TubeSegment> segments = new List<TubeSegment>();

	private TubeBuilder tube;

	private int sides;

	private float length;

	private int steps;

	private float stepSize;

	private List<float3> points;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 0.01f;
		SegmentPoints.Value = 3;
		StepsPerUnitLength.Value = 32;
	}

	protected override void PrepareAssetUpdateData()
	{
		sides = Math.Max(3, (int)SegmentPoints);
		length = Points.Duration;
		// This uses at least 3 steps per unit of curve duration, rounded up; the default 32 over a
		// duration of 1.5 gives 48 samples.
		steps = MathX.CeilToInt(MathX.Max(StepsPerUnitLength.Value, 3) * length);
		// Dividing by steps - 1 puts the first sample at 0 and the last at the full duration; with
		// 48 steps over 1.5 the samples are 1.5/47 apart.
		stepSize = 1f / (float)(steps - 1) * Points.Duration;
		points = Pool.BorrowList<float3>();
		for (int i = 0; i < steps; i++)
		{
			points.Add(Points.Sample(stepSize * (float)i));
		}
	}

	protected override void ClearMeshData()
	{
		tube = null;
		segments.Clear();
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool geometryChanged = false;
		// Growing the sample count only appends segments below, so the tube is rebuilt when there
		// are more segments than steps, as well as when the side count changes.
		if (tube == null || tube.Points != sides || steps < segments.Count)
		{
			geometryChanged = true;
			if (tube != null)
			{
				tube.Remove();
			}
			tube = new TubeBuilder((TriangleSubmesh)meshx, sides, SegmentedBuilder.Ends.Closed, SegmentedBuilder.Shading.Smooth, false)
			{
				AutoOrientSegments = true,
				AutoGenerateUV = true
			};
			segments.Clear();
		}
		if (segments.Count != steps)
		{
			geometryChanged = true;
			while (segments.Count < steps)
			{
				segments.Add(tube.AddSegment((float3?)null));
			}
		}
		for (int i = 0; i < steps; i++)
		{
			segments[i].Position = points[i];
			segments[i].Radius = Radius.Value;
		}
		tube.Update();
		Pool.Return(ref points);
		uploadHint[MeshUploadHint.Flag.Geometry] = geometryChanged;
	}
}
