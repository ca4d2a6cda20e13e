// Replacement for Elements.Assets' MeshX: the convex hull of a mesh's vertices.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	public partial class MeshX
	{
		/// <summary>
		/// A new mesh holding the convex hull of this mesh's vertex positions (incremental hull:
		/// each point outside the current hull removes the faces it sees and is joined to their
		/// horizon), with flat normals. Fewer than four points not all in one plane give an empty
		/// mesh.
		/// </summary>
		public MeshX GetConvexHull()
		{
			List<float3> points = new List<float3>();
			HashSet<float3> seen = new HashSet<float3>();
			for (int i = 0; i < _vertexCount; i++)
			{
				if (seen.Add(_positions[i]))
				{
					points.Add(_positions[i]);
				}
			}
			MeshX hull = new MeshX();
			List<int[]> faces = BuildHull(points);
			if (faces == null)
			{
				return hull;
			}
			TriangleSubmesh submesh = hull.AddSubmesh<TriangleSubmesh>();
			hull.HasNormals = true;
			foreach (int[] face in faces)
			{
				float3 a = points[face[0]], b = points[face[1]], c = points[face[2]];
				float3 normal = MathX.Cross(b - a, c - a).Normalized;
				Vertex va = hull.AddVertex(a), vb = hull.AddVertex(b), vc = hull.AddVertex(c);
				va.Normal = vb.Normal = vc.Normal = normal;
				submesh.AddTriangle(va, vb, vc);
			}
			return hull;
		}

		private static List<int[]> BuildHull(List<float3> points)
		{
			if (points.Count < 4)
			{
				return null;
			}
			float scale = 0f;
			foreach (float3 p in points)
			{
				scale = MathF.Max(scale, MathX.MaxComponent(MathX.Abs(p)));
			}
			float epsilon = MathF.Max(scale, 1f) * 1e-6f;
			int i0 = 0, i1 = -1, i2 = -1, i3 = -1;
			for (int i = 1; i < points.Count && i1 < 0; i++)
			{
				if ((points[i] - points[i0]).Magnitude > epsilon) i1 = i;
			}
			for (int i = 1; i < points.Count && i1 >= 0 && i2 < 0; i++)
			{
				if (MathX.Cross(points[i1] - points[i0], points[i] - points[i0]).Magnitude > epsilon) i2 = i;
			}
			for (int i = 1; i < points.Count && i2 >= 0 && i3 < 0; i++)
			{
				if (MathF.Abs(MathX.Dot(MathX.Cross(points[i1] - points[i0], points[i2] - points[i0]), points[i] - points[i0])) > epsilon) i3 = i;
			}
			if (i3 < 0)
			{
				return null;
			}
			float3 inside = (points[i0] + points[i1] + points[i2] + points[i3]) * 0.25f;
			List<int[]> faces = new List<int[]>();
			void AddFace(int a, int b, int c)
			{
				float3 normal = MathX.Cross(points[b] - points[a], points[c] - points[a]);
				faces.Add(MathX.Dot(normal, points[a] - inside) < 0f ? new[] { a, c, b } : new[] { a, b, c });
			}
			AddFace(i0, i1, i2);
			AddFace(i0, i1, i3);
			AddFace(i0, i2, i3);
			AddFace(i1, i2, i3);
			bool Sees(int[] face, float3 p)
			{
				float3 a = points[face[0]];
				float3 normal = MathX.Cross(points[face[1]] - a, points[face[2]] - a).Normalized;
				return MathX.Dot(normal, p - a) > epsilon;
			}
			for (int p = 0; p < points.Count; p++)
			{
				if (p == i0 || p == i1 || p == i2 || p == i3)
				{
					continue;
				}
				List<int[]> visible = faces.FindAll(f => Sees(f, points[p]));
				if (visible.Count == 0)
				{
					continue;
				}
				Dictionary<(int, int), int> edges = new Dictionary<(int, int), int>();
				foreach (int[] face in visible)
				{
					for (int e = 0; e < 3; e++)
					{
						(int, int) edge = (face[e], face[(e + 1) % 3]);
						edges[edge] = edges.TryGetValue(edge, out int n) ? n + 1 : 1;
					}
					faces.Remove(face);
				}
				foreach ((int a, int b) in edges.Keys)
				{
					// An edge whose reverse is also on a visible face is inside the visible patch;
					// the rest form the horizon.
					if (!edges.ContainsKey((b, a)))
					{
						faces.Add(new[] { a, b, p });
					}
				}
			}
			return faces;
		}
	}
}
