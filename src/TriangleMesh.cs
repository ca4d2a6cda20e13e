/*
 * Defines a per-vertex attribute bundle and a single-triangle mesh built from three of them.
 * PrepareAssetUpdateData copies DualSided, and UpdateMeshData writes every vertex stream from the
 * three vertices, optionally copying them as a back face. Normals and tangents come either from
 * the vertices or from recalculation over the finished mesh. The collider is driven from the same
 * vertex positions.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[OldTypeName("FenrefenEngine.TriangleMesh+Vertex", null)]
public class ProceduralMeshVertex : SyncObject
{
	public readonly Sync<float3> Position;

	public readonly Sync<float2> UV0;

	public readonly Sync<float2> UV1;

	public readonly Sync<float2> UV2;

	public readonly Sync<float2> UV3;

	public readonly Sync<colorX> Color;

	public readonly Sync<float3> Normal;

	public readonly Sync<float4> Tangent;

	/// <summary>
	/// Indices outside 0 to 3 give zero rather than throwing, so the caller's loop over four
	/// channels always gets a value.
	/// </summary>
	public float2 GetUV(int uv)
	{
		return uv switch
		{
			0 => UV0, 
			1 => UV1, 
			2 => UV2, 
			3 => UV3, 
			_ => float2.Zero, 
		};
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Color.Value = colorX.White;
		Normal.Value = float3.Forward;
		Sync<float4> tangent = Tangent;
		float3 tmp = float3.Right;
		tangent.Value = tmp;
	}
}

[Category(new string[] { "Assets/Procedural Meshes" })]
public class TriangleMesh : ProceduralMesh
{
	public readonly ProceduralMeshVertex Vertex0;

	public readonly ProceduralMeshVertex Vertex1;

	public readonly ProceduralMeshVertex Vertex2;

	public readonly Sync<bool> AutoNormals;

	public readonly Sync<bool> AutoTangents;

	public readonly Sync<bool> DualSided;

	private bool _dualSided;

	// Any index other than 0, 1 or 2 gives null.
	public ProceduralMeshVertex this[int index] => index switch
	{
		0 => Vertex0, 
		1 => Vertex1, 
		2 => Vertex2, 
		_ => null, 
	};

	public override void CreateCollider()
	{
		TriangleCollider triangleCollider = base.Slot.AttachComponent<TriangleCollider>();
		// The collider takes the vertices in reverse order, with Vertex2 as A through Vertex0 as
		// C.
		triangleCollider.A.DriveFrom(Vertex2.Position);
		triangleCollider.B.DriveFrom(Vertex1.Position);
		triangleCollider.C.DriveFrom(Vertex0.Position);
	}

	protected override void PrepareAssetUpdateData()
	{
		_dualSided = DualSided.Value;
	}

	protected override void ClearMeshData()
	{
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
		// The dual-sided mesh uses six vertices, with 0 to 2 for the front face and 3 to 5 as a
		// copy for the back.
		meshx.SetVertexCount(_dualSided ? 6 : 3);
		bool topologyChanged = false;
		TriangleSubmesh submesh = meshx;
		int faceCount = (_dualSided ? 2 : 1);
		// Indices are rewritten only when the face count changes, and otherwise only vertex data
		// is refreshed. For example, switching DualSided on gives a count of 2 and indices 0,1,2
		// then 5,4,3, and the reversed order flips the back face's winding.
		if (submesh.Count != faceCount)
		{
			topologyChanged = true;
			submesh.SetCount(faceCount);
			submesh.RawIndicies[0] = 0;
			submesh.RawIndicies[1] = 1;
			submesh.RawIndicies[2] = 2;
			if (_dualSided)
			{
				submesh.RawIndicies[3] = 5;
				submesh.RawIndicies[4] = 4;
				submesh.RawIndicies[5] = 3;
			}
		}
		submesh.SetCount(faceCount);
		for (int i = 0; i < ((!_dualSided) ? 1 : 2); i++)
		{
			int faceStart = i * 3;
			for (int j = 0; j < 3; j++)
			{
				ProceduralMeshVertex proceduralMeshVertex = this[j];
				int vertexIndex = j + faceStart;
				meshx.RawPositions[vertexIndex] = proceduralMeshVertex.Position;
				meshx.RawColors[vertexIndex] = proceduralMeshVertex.Color.Value.ToProfile(meshx.Profile);
				if (!AutoNormals)
				{
					// The back copy, where i is 1, gets negated normals so that it faces away from
					// the front face.
					meshx.RawNormals[vertexIndex] = ((i != 0) ? (-proceduralMeshVertex.Normal.Value) : proceduralMeshVertex.Normal.Value);
				}
				if (!AutoTangents)
				{
					meshx.RawTangents[vertexIndex] = proceduralMeshVertex.Tangent;
				}
				for (int k = 0; k < 4; k++)
				{
					meshx.GetRawUVs(k)[vertexIndex] = proceduralMeshVertex.GetUV(k);
				}
			}
			meshx.RawPositions[faceStart] = Vertex0.Position;
			meshx.RawPositions[faceStart + 1] = Vertex1.Position;
			meshx.RawPositions[faceStart + 2] = Vertex2.Position;
			if (!AutoNormals)
			{
				meshx.RawPositions[faceStart] = Vertex0.Position;
				meshx.RawPositions[faceStart + 1] = Vertex1.Position;
				meshx.RawPositions[faceStart + 2] = Vertex2.Position;
			}
		}
		// Recalculation runs after all positions are written, so it sees the final triangle and
		// fills the normals left unwritten above.
		if (AutoNormals)
		{
			meshx.RecalculateNormals();
		}
		if (AutoTangents)
		{
			meshx.RecalculateTangents();
		}
		uploadHint[MeshUploadHint.Flag.Topology] = topologyChanged;
	}

	protected override void OnAwake()
	{
		// AutoNormals is on by default, and the default triangle lies in the z = 0 plane with its
		// apex at (0, 1, 0).
		AutoNormals.Value = true;
		Vertex0.Position.Value = new float3(-1f, -1f, 0f);
		Vertex1.Position.Value = new float3(0f, 1f, 0f);
		Vertex2.Position.Value = new float3(1f, -1f, 0f);
	}
}
