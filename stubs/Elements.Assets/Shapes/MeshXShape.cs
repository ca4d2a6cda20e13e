// Replacement for Elements.Assets' MeshXShape: the base of the procedural shapes built into a MeshX.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// A shape owns a run of vertices in its mesh and a run of triangles in its submesh. Update()
	/// writes its geometry from its parameters; Remove() takes its vertices and triangles out.
	/// </summary>
	public abstract class MeshXShape
	{
		public MeshX Mesh { get; private set; }

		public TriangleSubmesh Submesh { get; private set; }

		protected int vertexStart;

		protected int vertexCount;

		protected int triangleStart;

		protected int triangleCount;

		public float2 UVScale = float2.One;

		public int VertexStart => vertexStart;

		public int VertexCount => vertexCount;

		public int TriangleStart => triangleStart;

		public int TriangleCount => triangleCount;

		protected MeshXShape(TriangleSubmesh submesh)
		{
			Submesh = submesh ?? throw new ArgumentNullException(nameof(submesh));
			Mesh = submesh.Mesh;
			Mesh.shapes.Add(this);
		}

		/// <summary>
		/// Takes the given numbers of vertices and triangles at the end of the mesh and submesh,
		/// giving back what the shape held before.
		/// </summary>
		protected void Allocate(int vertices, int triangles)
		{
			if (vertices == vertexCount && triangles == triangleCount)
			{
				return;
			}
			Free();
			vertexStart = Mesh.AddVertices(vertices);
			vertexCount = vertices;
			triangleStart = Submesh.AddTriangles(triangles);
			triangleCount = triangles;
		}

		private void Free()
		{
			if (vertexCount == 0 && triangleCount == 0)
			{
				return;
			}
			Mesh.shapes.Remove(this);
			bool track = Mesh.TrackRemovals;
			Mesh.TrackRemovals = true;
			Submesh.RemoveElements(triangleStart, triangleCount);
			Mesh.RemoveVertices(vertexStart, vertexCount);
			Mesh.TrackRemovals = track;
			Mesh.shapes.Add(this);
			vertexCount = 0;
			triangleCount = 0;
		}

		protected Vertex GetVertex(int index) => new Vertex(Mesh, vertexStart + index);

		protected void SetVertex(int index, in float3 position, in float3 normal, in float2 uv)
		{
			int i = vertexStart + index;
			Mesh.RawPositions[i] = position;
			Mesh.HasNormals = true;
			Mesh.RawNormals[i] = normal;
			Mesh.GetRawUVs(0)[i] = uv * UVScale;
		}

		protected void SetTriangle(int index, int v0, int v1, int v2)
		{
			Submesh.SetTriangleIndicies(triangleStart + index, vertexStart + v0, vertexStart + v1, vertexStart + v2);
		}

		/// <summary>
		/// Two triangles (v0, v1, v2) and (v0, v2, v3) of a quad whose corners go round in order.
		/// </summary>
		protected void SetQuad(int index, int v0, int v1, int v2, int v3)
		{
			SetTriangle(index, v0, v1, v2);
			SetTriangle(index + 1, v0, v2, v3);
		}

		public abstract void Update();

		/// <summary>
		/// Removes the shape's vertices and triangles from the mesh.
		/// </summary>
		public void Remove()
		{
			Free();
			Detach();
		}

		internal void Detach()
		{
			Mesh?.shapes.Remove(this);
			vertexCount = 0;
			triangleCount = 0;
		}

		internal void OnVerticesRemoved(int start, int count)
		{
			if (vertexStart >= start + count)
			{
				vertexStart -= count;
			}
		}

		internal void OnElementsRemoved(Submesh submesh, int start, int count)
		{
			if (submesh == Submesh && triangleStart >= start + count)
			{
				triangleStart -= count;
			}
		}
	}
}
