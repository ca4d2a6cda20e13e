/*
 * Triangulates a user-edited polygon, with optional holes, using constrained Delaunay
 * triangulation. PrepareAssetUpdateData copies the outer vertices, each non-empty hole and the
 * settings into pooled lists. UpdateMeshData writes the outer loop into the vertex arrays first,
 * then each hole after it. It then triangulates on a plane that is either fitted to the points or
 * taken from the settings, and returns the pooled lists. Because of that, a fresh snapshot must be
 * taken before every update. An inspector button fits the plane once and stores it in the synced
 * fields.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.UIX;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class ConstrainedDelaunayMesh : ProceduralMesh
{
	// One hole outline; holes with no vertices are skipped when the snapshot is taken.
	public class Hole : SyncObject
	{
		public readonly SyncList<ProceduralMeshVertex> HoleVertices;
	}

	public readonly SyncList<ProceduralMeshVertex> Vertices;

	public readonly SyncList<Hole> Holes;

	public readonly Sync<bool> AutoTriangulationPlane;

	public readonly Sync<float3> TriangulationCenter;

	public readonly Sync<float3> TriangulationPlaneNormal;

	public readonly Sync<bool> AutoNormals;

	public readonly Sync<bool> AutoTangents;

	private bool _autoTriangulationPlane;

	private float3 _triangulationCenter;

	private float3 _triangulationNormal;

	private bool _autoNormals;

	private bool _autoTangents;

	// Pooled copies that are made in PrepareAssetUpdateData and returned at the end of
	// UpdateMeshData.
	private List<ProceduralMeshVertex> _verticesSnapshot;

	private List<List<ProceduralMeshVertex>> _holesSnapshot;

	protected override void OnAwake()
	{
		base.OnAwake();
		AutoTriangulationPlane.Value = true;
		TriangulationCenter.Value = float3.Zero;
		TriangulationPlaneNormal.Value = float3.Forward;
		AutoNormals.Value = true;
		AutoTangents.Value = true;
	}

	protected override void ClearMeshData()
	{
	}

	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
		// The update reads these copies rather than the synced lists.
		_verticesSnapshot = Pool.BorrowList<ProceduralMeshVertex>();
		foreach (ProceduralMeshVertex vertex in Vertices)
		{
			_verticesSnapshot.Add(vertex);
		}
		if (Holes.Count > 0)
		{
			_holesSnapshot = Pool.BorrowList<List<ProceduralMeshVertex>>();
			foreach (Hole hole in Holes)
			{
				if (hole.HoleVertices.Count == 0)
				{
					continue;
				}
				List<ProceduralMeshVertex> holeList = Pool.BorrowList<ProceduralMeshVertex>();
				foreach (ProceduralMeshVertex v in hole.HoleVertices)
				{
					holeList.Add(v);
				}
				_holesSnapshot.Add(holeList);
			}
			// When every hole is empty, the outer list goes back to the pool and becomes null, so
			// UpdateMeshData sees no holes.
			if (_holesSnapshot.Count == 0)
			{
				Pool.Return(ref _holesSnapshot);
			}
		}
		_autoTriangulationPlane = AutoTriangulationPlane;
		_triangulationCenter = TriangulationCenter;
		_triangulationNormal = TriangulationPlaneNormal;
		_autoNormals = AutoNormals;
		_autoTangents = AutoTangents;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		meshx.HasUV0s = true;
		meshx.HasUV1s = true;
		meshx.HasUV2s = true;
		meshx.HasUV3s = true;
		meshx.HasColors = true;
		meshx.HasNormals = true;
		meshx.HasTangents = true;
		int vertexCount = _verticesSnapshot.Count;
		int allVertexCount = vertexCount;
		int holeCount = ((_holesSnapshot != null) ? _holesSnapshot.Count : 0);
		List<int> holeVertexCount = null;
		List<int> holeVertexOffset = null;
		if (holeCount > 0)
		{
			holeVertexCount = Pool.BorrowList<int>();
			holeVertexOffset = Pool.BorrowList<int>();
			for (int i = 0; i < holeCount; i++)
			{
				List<ProceduralMeshVertex> holeVertices = _holesSnapshot[i];
				holeVertexCount.Add(holeVertices.Count);
				// Each hole's offset places it after the outer vertices and the earlier holes. For
				// example, 5 outer vertices with holes of 3 and 4 give offsets 5 and 8, and 12
				// vertices in total.
				holeVertexOffset.Add(allVertexCount);
				allVertexCount += holeVertices.Count;
			}
		}
		if (meshx.VertexCount != allVertexCount)
		{
			meshx.SetVertexCount(allVertexCount);
		}
		void WriteVertices(int offset, List<ProceduralMeshVertex> vertices)
		{
			for (int i2 = 0; i2 < vertices.Count; i2++)
			{
				ProceduralMeshVertex v = vertices[i2];
				int index = offset + i2;
				meshx.RawPositions[index] = v.Position;
				// Colors are converted to the mesh's color profile.
				meshx.RawColors[index] = v.Color.Value.ToProfile(meshx.Profile);
				// Vertex normals and tangents are copied only when automatic computation is off;
				// otherwise they are recalculated after triangulation.
				if (!_autoNormals)
				{
					meshx.RawNormals[index] = v.Normal.Value;
				}
				if (!_autoTangents)
				{
					meshx.RawTangents[index] = v.Tangent;
				}
				for (int uvChannel = 0; uvChannel < 4; uvChannel++)
				{
					meshx.GetRawUVs(uvChannel)[index] = v.GetUV(uvChannel);
				}
			}
		}
		WriteVertices(0, _verticesSnapshot);
		for (int h = 0; h < holeCount; h++)
		{
			WriteVertices(holeVertexOffset[h], _holesSnapshot[h]);
		}
		TriangleSubmesh submesh = meshx;
		submesh.Clear();
		// With fewer than three outer vertices, the mesh keeps its vertices but gets no triangles.
		if (_verticesSnapshot.Count >= 3)
		{
			try
			{
				if (_autoTriangulationPlane)
				{
					RawValueList<float3> positions = Pool.BorrowRawValueList<float3>();
					foreach (ProceduralMeshVertex vertex in _verticesSnapshot)
					{
						positions.Add(vertex.Position);
					}
					MathHelper.FitPlane(positions, out var _, out var normal);
					// The fitted normal is flipped when it points away from the stored normal, so
					// TriangulationPlaneNormal still picks the facing side.
					if (MathX.Dot(in normal, in _triangulationNormal) < 0f)
					{
						_triangulationNormal = -normal;
					}
					else
					{
						_triangulationNormal = normal;
					}
					Pool.Return(ref positions);
				}
				else
				{
					_triangulationNormal = _triangulationNormal.Normalized;
				}
				// Outer vertex i is mesh vertex i, and vertex j of hole h sits at
				// holeVertexOffset[h] + j.
				MeshX_Triangulation.TriangulateConstrainedDelaunay(submesh, _triangulationCenter, in _triangulationNormal, vertexCount, (int i) => i, holeCount, (int holeIndex) => holeVertexCount[holeIndex], (int holeIndex, int vertexIndex) => holeVertexOffset[holeIndex] + vertexIndex);
			}
			catch (Exception e)
			{
				UniLog.Log($"Triangulation failed:\n{e}");
				submesh.Clear();
			}
		}
		Pool.Return(ref _verticesSnapshot);
		if (_holesSnapshot != null)
		{
			foreach (List<ProceduralMeshVertex> item in _holesSnapshot)
			{
				// Each inner list goes back to the pool before the outer list does.
				Pool.ReturnUnsafe(item);
			}
			Pool.Return(ref _holesSnapshot);
			// These lists were borrowed only when holes existed, which needs a non-null hole
			// snapshot, so they are returned inside this check.
			Pool.Return(ref holeVertexCount);
			Pool.Return(ref holeVertexOffset);
		}
		// Normals and tangents are recalculated only when at least one triangle exists.
		if (submesh.Count > 0)
		{
			if (_autoNormals)
			{
				meshx.RecalculateNormals();
			}
			if (_autoTangents)
			{
				meshx.RecalculateTangentsMikktspace();
			}
		}
		// A structure change is always flagged, since the triangles are rebuilt on every update.
		uploadHint[MeshUploadHint.Flag.StructureChangeDebug] = true;
	}

	public override void BuildInspectorUI(UIBuilder ui)
	{
		base.BuildInspectorUI(ui);
		ui.Button("Auto-compute plane", OnAutoComputePlane);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnAutoComputePlane(IButton button, ButtonEventData data)
	{
		// Reads the live synced vertices and ignores the holes.
		List<float3> positions = new List<float3>();
		foreach (ProceduralMeshVertex vertex in Vertices)
		{
			positions.Add(vertex.Position);
		}
		MathHelper.FitPlane(positions, out var center, out var normal);
		TriangulationCenter.Value = center;
		TriangulationPlaneNormal.Value = normal;
	}
}
