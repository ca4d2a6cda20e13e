// Replacement for Elements.Assets' Triangle: a handle to one triangle of a TriangleSubmesh.
using Elements.Core;

namespace Elements.Assets
{
	public readonly struct Triangle
	{
		public readonly TriangleSubmesh Submesh;

		public readonly int Index;

		public Triangle(TriangleSubmesh submesh, int index)
		{
			Submesh = submesh;
			Index = index;
		}

		public MeshX Mesh => Submesh.Mesh;

		public int SubmeshIndex => Submesh.Index;

		/// <summary>
		/// The submesh's index, read without checking the triangle is still in its mesh.
		/// </summary>
		public int SubmeshIndexUnsafe => Submesh.Index;

		/// <summary>
		/// The vertex index at a corner (0 to 2), read without checking the triangle still exists.
		/// </summary>
		public int GetVertexIndexUnsafe(int corner) => Submesh.RawIndicies[Index * 3 + corner];

		public int Vertex0Index
		{
			get => GetVertexIndexUnsafe(0);
			set => Submesh.RawIndicies[Index * 3] = value;
		}

		public int Vertex1Index
		{
			get => GetVertexIndexUnsafe(1);
			set => Submesh.RawIndicies[Index * 3 + 1] = value;
		}

		public int Vertex2Index
		{
			get => GetVertexIndexUnsafe(2);
			set => Submesh.RawIndicies[Index * 3 + 2] = value;
		}

		public Vertex Vertex0 => new Vertex(Mesh, Vertex0Index);

		public Vertex Vertex1 => new Vertex(Mesh, Vertex1Index);

		public Vertex Vertex2 => new Vertex(Mesh, Vertex2Index);

		public Vertex GetVertex(int corner) => new Vertex(Mesh, GetVertexIndexUnsafe(corner));

		public float3 Normal
		{
			get
			{
				float3 a = Vertex0.Position;
				return MathX.Cross(Vertex1.Position - a, Vertex2.Position - a).Normalized;
			}
		}

		public float Area
		{
			get
			{
				float3 a = Vertex0.Position;
				return MathX.Cross(Vertex1.Position - a, Vertex2.Position - a).Magnitude * 0.5f;
			}
		}

		/// <summary>
		/// Barycentric weights of the point (projected onto the triangle's plane) for the three
		/// corners.
		/// </summary>
		public float3 GetBarycentricCoordinate(ref float3 point)
		{
			float3 a = Vertex0.Position, b = Vertex1.Position, c = Vertex2.Position;
			float3 v0 = b - a, v1 = c - a, v2 = point - a;
			float d00 = MathX.Dot(v0, v0), d01 = MathX.Dot(v0, v1), d11 = MathX.Dot(v1, v1);
			float d20 = MathX.Dot(v2, v0), d21 = MathX.Dot(v2, v1);
			float denominator = d00 * d11 - d01 * d01;
			if (denominator == 0f)
			{
				return new float3(1f, 0f, 0f);
			}
			float v = (d11 * d20 - d01 * d21) / denominator;
			float w = (d00 * d21 - d01 * d20) / denominator;
			return new float3(1f - v - w, v, w);
		}

		public float2 InterpolateUV0(ref float3 barycentric)
		{
			return Vertex0.GetUV(0) * barycentric.x + Vertex1.GetUV(0) * barycentric.y + Vertex2.GetUV(0) * barycentric.z;
		}

		public void SetVertexIndexes(int v0, int v1, int v2) => Submesh.SetTriangle(Index, v0, v1, v2);

		public override string ToString() => $"Triangle {Index}: {Vertex0Index}, {Vertex1Index}, {Vertex2Index}";
	}
}
