/*
 * Builds the convex hull of a synced point array. PrepareAssetUpdateData takes a buffer of the
 * points. UpdateMeshData wraps the buffer's array in a RawList, optionally merges points closer
 * than MinVertexDistance, computes the hull's indices, and writes positions and triangles into the
 * mesh. Fewer than four points, or a hull that yields no triangle, clears the mesh. Each of the
 * three exits resets the buffer.
 */
using Elements.Assets;
using Elements.Core;
using System;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class ConvexHullMesh : ProceduralMesh
{
	public readonly SyncArray<float3> Points;

	public readonly Sync<bool> FlatShading;

	public readonly Sync<double> MinVertexDistance;

	private RawList<float3> sourcePoints = new RawList<float3>();

	private SyncArrayBuffer<float3> buffer;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Default merge distance; a value of zero or less turns merging off.
		MinVertexDistance.Value = 0.0010000000474974513;
	}

	protected override void PrepareAssetUpdateData()
	{
		buffer = Points.GetBuffer();
	}

	protected override void ClearMeshData()
	{
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		// Fewer than four points clear the mesh without attempting a hull.
		if (buffer.ReadOnlyArray == null || buffer.count < 4)
		{
			meshx.Clear();
			buffer = default(SyncArrayBuffer<float3>);
			return;
		}
		// Elements refers to the buffer's own array, and Count limits the list to the used
		// entries.
		sourcePoints.Elements = buffer.ReadOnlyArray;
		sourcePoints.Count = buffer.count;
		RawList<int> resultIndicies = Pool.BorrowRawList<int>();
		RawList<float3> processedPoints;
		if (MinVertexDistance.Value > 0.0)
		{
			processedPoints = Pool.BorrowRawList<float3>();
			PointMerger.GetMergedPoints(sourcePoints, processedPoints, MinVertexDistance);
		}
		else
		{
			processedPoints = sourcePoints;
		}
		bool success = false;
		if (processedPoints.Count >= 4)
		{
			success = ConvexHullHelper.GetConvexHull(processedPoints, resultIndicies);
			// Three or more indices, which make one triangle, count as a usable hull even when
			// GetConvexHull returned false.
			if (resultIndicies.Count >= 3)
			{
				success = true;
			}
		}
		if (!success)
		{
			meshx.Clear();
			// Only a merged list was borrowed from the pool, so the source wrapper is never
			// returned to it.
			if (processedPoints != sourcePoints)
			{
				Pool.Return(ref processedPoints);
			}
			Pool.Return(ref resultIndicies);
			buffer = default(SyncArrayBuffer<float3>);
			return;
		}
		TriangleSubmesh sm = meshx;
		meshx.SetVertexCount(processedPoints.Count);
		// Indices come in triples, one per triangle.
		sm.SetCount(resultIndicies.Count / 3);
		processedPoints.CopyTo(meshx.RawPositions, 0);
		resultIndicies.CopyTo(sm.RawIndicies, 0);
		if (processedPoints != sourcePoints)
		{
			Pool.Return(ref processedPoints);
		}
		Pool.Return(ref resultIndicies);
		// The hull's triangle winding is flipped before normals are derived from it.
		meshx.ReverseWinding();
		if (FlatShading)
		{
			meshx.ConvertToFlatShading();
		}
		else
		{
			meshx.RecalculateNormals();
		}
		// The wrapper drops its reference to the buffer's array so it isn't held between updates.
		sourcePoints.Elements = null;
		sourcePoints.Count = 0;
		buffer = default(SyncArrayBuffer<float3>);
	}
}
