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

		/// <summary>
		/// The vertices and triangles of a shape that adds its own (through the MeshX constructor)
		/// instead of taking runs.
		/// </summary>
		protected readonly System.Collections.Generic.List<Vertex> AllVertices = new System.Collections.Generic.List<Vertex>();

		protected readonly System.Collections.Generic.List<Triangle> AllTriangles = new System.Collections.Generic.List<Triangle>();

		public int VertexStart => vertexStart;

		public int VertexCount => vertexCount;

		public int TriangleStart => triangleStart;

		public int TriangleCount => triangleCount;

		/// <summary>
		/// A shape that writes into vertices and triangles it doesn't own (see the Unsafe members
		/// of the shapes that have them).
		/// </summary>
		protected MeshXShape(MeshX mesh)
		{
			Mesh = mesh;
		}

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

		/// <summary>
		/// Writes one of the shape's vertices (index relative to the shape's run).
		/// </summary>
		protected void SetVertex(int index, in float3 position, in float3 normal, in float2 uv)
		{
			int i = vertexStart + index;
			Mesh.RawPositions[i] = position;
			Mesh.HasNormals = true;
			Mesh.RawNormals[i] = normal;
			Mesh.GetRawUVs(0)[i] = uv;
		}

		/// <summary>
		/// Gives the shape's vertices the color (in the mesh's profile); null leaves colors alone.
		/// </summary>
		protected void ApplyColor(colorX? color, int start, int count)
		{
			if (!color.HasValue)
			{
				return;
			}
			Mesh.HasColors = true;
			color c = color.Value.ToProfile(Mesh.Profile).baseColor;
			Array.Fill(Mesh.RawColors, c, start, count);
		}

		/// <summary>
		/// Area-weighted normals of the shape's vertices from its own triangles.
		/// </summary>
		protected void RecalculateOwnNormals()
		{
			Mesh.HasNormals = true;
			float3[] positions = Mesh.RawPositions;
			float3[] normals = Mesh.RawNormals;
			Array.Clear(normals, vertexStart, vertexCount);
			int[] indicies = Submesh.RawIndicies;
			for (int t = triangleStart; t < triangleStart + triangleCount; t++)
			{
				int a = indicies[t * 3], b = indicies[t * 3 + 1], c = indicies[t * 3 + 2];
				float3 normal = MathX.Cross(positions[b] - positions[a], positions[c] - positions[a]);
				normals[a] += normal;
				normals[b] += normal;
				normals[c] += normal;
			}
			for (int i = vertexStart; i < vertexStart + vertexCount; i++)
			{
				normals[i] = normals[i].Normalized;
			}
		}

		/// <summary>
		/// Turns each of the shape's triangles so its front (the side its corners go clockwise
		/// around when looked at) faces the way its vertex normals point.
		/// </summary>
		protected void FixWinding()
		{
			float3[] positions = Mesh.RawPositions;
			float3[] normals = Mesh.RawNormals;
			int[] indicies = Submesh.RawIndicies;
			for (int t = triangleStart; t < triangleStart + triangleCount; t++)
			{
				int a = indicies[t * 3], b = indicies[t * 3 + 1], c = indicies[t * 3 + 2];
				float3 face = MathX.Cross(positions[b] - positions[a], positions[c] - positions[a]);
				if (MathX.Dot(face, normals[a] + normals[b] + normals[c]) < 0f)
				{
					indicies[t * 3 + 1] = c;
					indicies[t * 3 + 2] = b;
				}
			}
		}

		/// <summary>
		/// Sets one of the shape's triangles (index and corners relative to the shape's runs).
		/// </summary>
		protected void SetTriangle(int index, int v0, int v1, int v2)
		{
			Submesh.SetTriangle(triangleStart + index, vertexStart + v0, vertexStart + v1, vertexStart + v2);
		}

		/// <summary>
		/// Two triangles (v0, v1, v2) and (v0, v2, v3) of a quad whose corners go round in order.
		/// </summary>
		protected void SetQuad(int index, int v0, int v1, int v2, int v3)
		{
			SetTriangle(index, v0, v1, v2);
			SetTriangle(index + 1, v0, v2, v3);
		}

		public static int GridVertexCount(int columns, int rows, bool flat) => flat ? columns * rows * 4 : (columns + 1) * (rows + 1);

		public static int GridTriangleCount(int columns, int rows) => columns * rows * 2;

		/// <summary>
		/// Writes a grid of quads at the given offsets into the shape's vertices and triangles: the
		/// surface function gets u, v in 0..1 and gives a position and normal; UV0 is (u, v) times
		/// uvScale plus uvOffset. Flat grids give each quad its own four vertices.
		/// </summary>
		protected void WriteGrid(int vertexOffset, int triangleOffset, int columns, int rows, bool flat, System.Func<float, float, (float3 position, float3 normal)> surface, in float2 uvScale, in float2 uvOffset)
		{
			for (int r = 0; r < rows; r++)
			{
				for (int c = 0; c < columns; c++)
				{
					int quad = r * columns + c;
					int v00, v01, v11, v10;
					if (flat)
					{
						v00 = vertexOffset + quad * 4;
						v01 = v00 + 1;
						v11 = v00 + 2;
						v10 = v00 + 3;
					}
					else
					{
						v00 = vertexOffset + r * (columns + 1) + c;
						v01 = v00 + columns + 1;
						v11 = v01 + 1;
						v10 = v00 + 1;
					}
					SetQuad(triangleOffset + quad * 2, v00, v01, v11, v10);
				}
			}
			int count = flat ? columns * rows * 4 : (columns + 1) * (rows + 1);
			for (int i = 0; i < count; i++)
			{
				int c, r;
				if (flat)
				{
					int quad = i / 4, corner = i % 4;
					c = quad % columns + (corner >= 2 ? 1 : 0);
					r = quad / columns + (corner == 1 || corner == 2 ? 1 : 0);
				}
				else
				{
					c = i % (columns + 1);
					r = i / (columns + 1);
				}
				float u = columns == 0 ? 0f : (float)c / columns;
				float v = rows == 0 ? 0f : (float)r / rows;
				(float3 position, float3 normal) = surface(u, v);
				SetVertex(vertexOffset + i, position, normal, new float2(u, v) * uvScale + uvOffset);
			}
		}

		/// <summary>
		/// Writes a disc fan: a center vertex and segments + 1 rim vertices at the offsets; the rim
		/// function gets the fraction 0..1 around the rim.
		/// </summary>
		protected void WriteDisc(int vertexOffset, int triangleOffset, int segments, in float3 center, in float3 normal, System.Func<float, float3> rim, in float2 uvScale)
		{
			SetVertex(vertexOffset, center, normal, new float2(0.5f, 0.5f) * uvScale);
			for (int i = 0; i <= segments; i++)
			{
				float t = (float)i / segments;
				float angle = t * MathF.PI * 2f;
				SetVertex(vertexOffset + 1 + i, rim(t), normal, new float2(0.5f + MathF.Cos(angle) * 0.5f, 0.5f + MathF.Sin(angle) * 0.5f) * uvScale);
				if (i < segments)
				{
					SetTriangle(triangleOffset + i, vertexOffset, vertexOffset + 1 + i, vertexOffset + 2 + i);
				}
			}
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
			Forget();
		}

		/// <summary>
		/// Drops the shape's runs without touching the mesh, when the mesh was emptied under it.
		/// </summary>
		internal void Forget()
		{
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
