// Replacement for Elements.Assets' MeshX_Extensions: building helpers over MeshX.
namespace Elements.Assets
{
	public static class MeshX_Extensions
	{
		/// <summary>
		/// The two triangles a quad was split into.
		/// </summary>
		public readonly struct QuadTriangles
		{
			public readonly Triangle first;

			public readonly Triangle second;

			public QuadTriangles(Triangle first, Triangle second)
			{
				this.first = first;
				this.second = second;
			}
		}

		/// <summary>
		/// Adds the quad's two triangles to the mesh's first triangle submesh.
		/// </summary>
		public static QuadTriangles AddQuadAsTriangles(this MeshX mesh, Vertex v0, Vertex v1, Vertex v2, Vertex v3)
		{
			TriangleSubmesh submesh = mesh;
			return submesh.AddQuadAsTriangles(v0.Index, v1.Index, v2.Index, v3.Index);
		}
	}
}
