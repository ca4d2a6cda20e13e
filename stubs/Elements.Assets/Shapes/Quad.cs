// Replacement for Elements.Assets' Quad: a flat rectangle shape of a MeshX.
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A rectangle in its local XY plane, facing -Z, centered on Position.
	/// </summary>
	public class Quad : MeshXShape
	{
		public float3 Position;

		public floatQ Rotation = floatQ.Identity;

		public float2 Size = float2.One;

		public float2 UVScale = float2.One;

		public float2 UVOffset = float2.Zero;

		public colorX? Color;

		public Quad(TriangleSubmesh submesh) : base(submesh)
		{
			Allocate(4, 2);
			SetQuad(0, 0, 1, 2, 3);
		}

		public override void Update()
		{
			SetQuad(Mesh, vertexStart, Position, Rotation, float2.Zero, Size, UVScale, UVOffset);
			ApplyColor(Color, vertexStart, 4);
		}

		/// <summary>
		/// Writes the four corners of a quad at vertex start.. start+3 (bottom-left, top-left,
		/// top-right, bottom-right, so triangles (0,1,2) and (0,2,3) face -Z): offset moves the quad
		/// in its plane, normals face -Z, tangents +X, UV0 spans 0..1 scaled and offset.
		/// </summary>
		public static void SetQuad(MeshX mesh, int start, in float3 position, in floatQ rotation, in float2 offset, in float2 size, in float2 uvScale, in float2 uvOffset)
		{
			mesh.HasNormals = true;
			mesh.HasTangents = true;
			float2[] uvs = mesh.GetRawUVs(0);
			float3 normal = rotation * float3.Backward;
			float4 tangent = new float4(rotation * float3.Right, -1f);
			float2 half = size * 0.5f;
			for (int i = 0; i < 4; i++)
			{
				float2 corner = new float2(i >= 2 ? 1f : 0f, i == 1 || i == 2 ? 1f : 0f);
				float2 local = offset + (corner * 2f - float2.One) * half;
				mesh.RawPositions[start + i] = position + rotation * new float3(local.x, local.y, 0f);
				mesh.RawNormals[start + i] = normal;
				mesh.RawTangents[start + i] = tangent;
				uvs[start + i] = corner * uvScale + uvOffset;
			}
		}
	}
}
