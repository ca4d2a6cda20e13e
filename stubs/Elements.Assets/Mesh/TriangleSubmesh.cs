// Replacement for Elements.Assets' TriangleSubmesh: triangles of a MeshX, three indices each.
using System;

namespace Elements.Assets
{
	public class TriangleSubmesh : Submesh
	{
		public override SubmeshTopology Topology => SubmeshTopology.Triangles;

		public override int IndicesPerElement => 3;

		public TriangleSubmesh(MeshX mesh) : base(mesh)
		{
		}

		public Triangle GetTriangle(int index)
		{
			if ((uint)index >= (uint)Count)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}
			return new Triangle(this, index);
		}

		public Triangle AddTriangle(int v0, int v1, int v2)
		{
			int index = AddElements(1);
			SetTriangle(index, v0, v1, v2);
			return new Triangle(this, index);
		}

		public Triangle AddTriangle(Vertex v0, Vertex v1, Vertex v2) => AddTriangle(v0.Index, v1.Index, v2.Index);

		/// <summary>
		/// Adds count triangles with all indices at 0 and returns the first one's index.
		/// </summary>
		public int AddTriangles(int count) => AddElements(count);

		/// <summary>
		/// Two triangles (v0, v1, v2) and (v0, v2, v3) of a quad whose corners go round in order.
		/// </summary>
		public MeshX_Extensions.QuadTriangles AddQuadAsTriangles(int v0, int v1, int v2, int v3)
		{
			Triangle first = AddTriangle(v0, v1, v2);
			Triangle second = AddTriangle(v0, v2, v3);
			return new MeshX_Extensions.QuadTriangles(first, second);
		}

		public void SetTriangle(int index, int v0, int v1, int v2)
		{
			indicies[index * 3] = v0;
			indicies[index * 3 + 1] = v1;
			indicies[index * 3 + 2] = v2;
		}

		public int GetVertexIndex(int triangle, int corner) => indicies[triangle * 3 + corner];
	}
}
