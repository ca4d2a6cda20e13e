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

		public void SetVertexIndexes(int v0, int v1, int v2) => Submesh.SetTriangleIndicies(Index, v0, v1, v2);

		public override string ToString() => $"Triangle {Index}: {Vertex0Index}, {Vertex1Index}, {Vertex2Index}";
	}
}
