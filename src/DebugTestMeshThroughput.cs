/*
 * Debug mesh that times the generation of Count quads. Each update lays the quads along a helix
 * offset by Progress, fills their vertices in parallel, and publishes the elapsed milliseconds
 * through UpdateTime.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[Category("Debug")]
[OldTypeName("FenrefenEngine.TestPointCloud", null)]
public class DebugTestMeshThroughput : ProceduralMesh
{
	public readonly Sync<int> Count;

	public readonly Sync<float> Progress;

	public readonly RawOutput<float> UpdateTime;

	protected override void OnAwake()
	{
		base.OnAwake();
		Count.Value = 1024;
	}

	private int _count;

	private float _progress;

	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
		_count = Count.Value;
		_progress = Progress.Value;
	}

	protected override void ClearMeshData()
	{
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool added = false;
		meshx.HasUV0s = true;
		meshx.HasNormals = true;
		meshx.HasTangents = true;

		DateTime start = DateTime.UtcNow;

		// Each quad uses 4 vertices, e.g. Count 1024 needs 4096. Triangles are rebuilt only when
		// EnsureVertexCount returns true.
		if (meshx.EnsureVertexCount(_count * 4))
		{
			added = true;
			TriangleSubmesh submesh = meshx;

			submesh.Clear();
			for (int i = 0; i < _count; i++)
			{
				submesh.AddQuadAsTriangles(i * 4, i * 4 + 1, i * 4 + 2, i * 4 + 3);
			}
		}
		// Each iteration writes only the four vertices starting at i*4, so iterations touch
		// disjoint ranges.
		Parallel.For(0, _count, delegate(int i)
		{
			Elements.Core.float3 position = new Elements.Core.float3(MathX.Sin(_progress + (float)i * 0.01f), MathX.Cos(_progress + (float)i * 0.01f), (float)i * 0.01f);
			float3 up = float3.Up;
			Elements.Core.floatQ rotation = floatQ.AxisAngle(in up, (float)i * 0.01f);
			Quad.SetQuad(meshx, i * 4, in position, in rotation, Elements.Core.float2.Zero, new Elements.Core.float2(0.05f, 0.05f), Elements.Core.float2.One, Elements.Core.float2.Zero);
		});
		uploadHint[Renderite.Shared.MeshUploadHint.Flag.Topology] = added;

		// The measured time covers triangle building and vertex placement, not the upload.
		double elapsed = (DateTime.UtcNow - start).TotalMilliseconds;
		RunSynchronously(delegate
		{
			UpdateTime.Value = (float)elapsed;
		});
	}
}
