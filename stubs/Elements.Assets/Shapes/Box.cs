// Replacement for Elements.Assets' Box: a box shape of a MeshX, four vertices per face.
using Elements.Core;

namespace Elements.Assets
{
	public class Box : MeshXShape
	{
		public float3 Position;

		public floatQ Rotation = floatQ.Identity;

		public float3 Size = float3.One;

		/// <summary>
		/// UV0 spans the face's size times this along each axis.
		/// </summary>
		public float3 UVScale = float3.One;

		public colorX? Color;

		private static readonly float3[] FaceNormals = { float3.Right, float3.Left, float3.Up, float3.Down, float3.Forward, float3.Backward };

		public Box(TriangleSubmesh submesh) : base(submesh)
		{
			Allocate(24, 12);
			ConnectTrianglesUnsafe(vertexStart, triangleStart, Submesh);
		}

		/// <summary>
		/// A box that writes into 24 vertices owned by someone else, starting wherever
		/// UpdateUnsafe is told; the vertex only names the mesh.
		/// </summary>
		public Box(Vertex vertex) : base(vertex.Mesh)
		{
		}

		/// <summary>
		/// Sets triangles triangleStart..+11 to the faces of the box at vertexStart..+23.
		/// </summary>
		public static void ConnectTrianglesUnsafe(int vertexStart, int triangleStart, TriangleSubmesh submesh)
		{
			for (int face = 0; face < 6; face++)
			{
				int v = vertexStart + face * 4;
				submesh.SetTriangle(triangleStart + face * 2, v, v + 1, v + 2);
				submesh.SetTriangle(triangleStart + face * 2 + 1, v, v + 2, v + 3);
			}
		}

		public override void Update()
		{
			UpdateUnsafe(vertexStart);
		}

		/// <summary>
		/// Writes the 24 vertices at start: for each face, corners going clockwise seen from
		/// outside, with the face's normal, a tangent along the face and UVs.
		/// </summary>
		public void UpdateUnsafe(int start)
		{
			MeshX mesh = Mesh;
			mesh.HasNormals = true;
			mesh.HasTangents = true;
			float2[] uvs = mesh.GetRawUVs(0);
			float3 half = Size * 0.5f;
			for (int face = 0; face < 6; face++)
			{
				float3 n = FaceNormals[face];
				float3 u = face < 2 ? float3.Forward * (face == 0 ? 1f : -1f) : (face < 4 ? float3.Right : float3.Right * (face == 4 ? -1f : 1f));
				float3 v = MathX.Cross(u, n);
				float2 uvSize = new float2(MathX.Dot(MathX.Abs(u), Size * UVScale), MathX.Dot(MathX.Abs(v), Size * UVScale));
				for (int corner = 0; corner < 4; corner++)
				{
					float2 c = new float2(corner >= 2 ? 1f : 0f, corner == 1 || corner == 2 ? 1f : 0f);
					float3 local = (n + u * (c.x * 2f - 1f) + v * (c.y * 2f - 1f)) * half;
					int index = start + face * 4 + corner;
					mesh.RawPositions[index] = Position + Rotation * local;
					mesh.RawNormals[index] = Rotation * n;
					mesh.RawTangents[index] = new float4(Rotation * u, -1f);
					uvs[index] = c * uvSize;
				}
			}
			if (Color.HasValue)
			{
				ApplyColor(Color, start, 24);
			}
		}
	}
}
