// Replacement for Elements.Assets' MeshX_Triangulation: filling outlines with holes with triangles.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	public static class MeshX_Triangulation
	{
		/// <summary>
		/// Fills the outline (the mesh vertices vertexIndex gives, in order) minus its holes with
		/// triangles added to the submesh, all seen on the plane through center with the normal
		/// (they face along it). The outline's and holes' edges are kept; the other edges are
		/// flipped until no triangle's circumcircle holds a neighbour's far corner (constrained
		/// Delaunay).
		/// </summary>
		public static void TriangulateConstrainedDelaunay(TriangleSubmesh submesh, in float3 center, in float3 normal, int vertexCount, Func<int, int> vertexIndex, int holeCount, Func<int, int> holeVertexCount, Func<int, int, int> holeVertexIndex)
		{
			float3 n = normal.Normalized;
			float3 u = MathX.Cross(n, MathF.Abs(n.y) < 0.9f ? float3.Up : float3.Right).Normalized;
			float3 v = MathX.Cross(n, u);
			float3[] positions = submesh.Mesh.RawPositions;
			float3 origin = center;
			Dictionary<int, float2> points = new Dictionary<int, float2>();
			float2 P(int index)
			{
				if (!points.TryGetValue(index, out float2 p))
				{
					float3 d = positions[index] - origin;
					points[index] = p = new float2(MathX.Dot(d, u), MathX.Dot(d, v));
				}
				return p;
			}
			HashSet<(int, int)> constraints = new HashSet<(int, int)>();
			List<int> Loop(int count, Func<int, int> index, bool counterClockwise)
			{
				List<int> loop = new List<int>();
				for (int i = 0; i < count; i++)
				{
					loop.Add(index(i));
				}
				if (Area(loop, P) > 0f != counterClockwise)
				{
					loop.Reverse();
				}
				for (int i = 0; i < loop.Count; i++)
				{
					constraints.Add(Key(loop[i], loop[(i + 1) % loop.Count]));
				}
				return loop;
			}
			List<int> polygon = Loop(vertexCount, vertexIndex, true);
			List<List<int>> holes = new List<List<int>>();
			for (int h = 0; h < holeCount; h++)
			{
				int hole = h;
				if (holeVertexCount(hole) >= 3)
				{
					holes.Add(Loop(holeVertexCount(hole), i => holeVertexIndex(hole, i), false));
				}
			}
			// Each hole is joined to the outline by a bridge from its rightmost corner, rightmost
			// holes first, so the result is one outline going round them.
			holes.Sort((a, b) => MaxX(b, P).CompareTo(MaxX(a, P)));
			for (int h = 0; h < holes.Count; h++)
			{
				List<int> hole = holes[h];
				int m = 0;
				for (int i = 1; i < hole.Count; i++)
				{
					if (P(hole[i]).x > P(hole[m]).x)
					{
						m = i;
					}
				}
				int bridge = FindBridge(polygon, holes, h, P(hole[m]), P);
				List<int> joined = new List<int>(polygon.Count + hole.Count + 2);
				joined.AddRange(polygon.GetRange(0, bridge + 1));
				for (int i = 0; i <= hole.Count; i++)
				{
					joined.Add(hole[(m + i) % hole.Count]);
				}
				joined.AddRange(polygon.GetRange(bridge, polygon.Count - bridge));
				polygon = joined;
			}
			List<int[]> triangles = ClipEars(polygon, P);
			FlipToDelaunay(triangles, constraints, P);
			foreach (int[] t in triangles)
			{
				submesh.AddTriangle(t[0], t[1], t[2]);
			}
		}

		private static (int, int) Key(int a, int b) => a < b ? (a, b) : (b, a);

		private static float Cross(in float2 a, in float2 b) => a.x * b.y - a.y * b.x;

		private static float Area(List<int> loop, Func<int, float2> p)
		{
			float area = 0f;
			for (int i = 0; i < loop.Count; i++)
			{
				area += Cross(p(loop[i]), p(loop[(i + 1) % loop.Count]));
			}
			return area * 0.5f;
		}

		private static float MaxX(List<int> loop, Func<int, float2> p)
		{
			float max = float.NegativeInfinity;
			foreach (int i in loop)
			{
				max = MathF.Max(max, p(i).x);
			}
			return max;
		}

		// The nearest outline corner the hole's corner sees without crossing an edge.
		private static int FindBridge(List<int> polygon, List<List<int>> holes, int hole, in float2 from, Func<int, float2> p)
		{
			int best = -1;
			float bestDistance = float.PositiveInfinity;
			for (int i = 0; i < polygon.Count; i++)
			{
				float2 to = p(polygon[i]);
				float distance = (to - from).SqrMagnitude;
				if (distance >= bestDistance || !Visible(from, to, polygon, p))
				{
					continue;
				}
				bool blocked = false;
				for (int h = hole; h < holes.Count && !blocked; h++)
				{
					blocked = !Visible(from, to, holes[h], p);
				}
				if (!blocked)
				{
					best = i;
					bestDistance = distance;
				}
			}
			return best >= 0 ? best : 0;
		}

		// Whether the segment crosses none of the loop's edges (touching an end is no crossing).
		private static bool Visible(in float2 a, in float2 b, List<int> loop, Func<int, float2> p)
		{
			for (int i = 0; i < loop.Count; i++)
			{
				float2 c = p(loop[i]), d = p(loop[(i + 1) % loop.Count]);
				float d1 = Cross(b - a, c - a), d2 = Cross(b - a, d - a), d3 = Cross(d - c, a - c), d4 = Cross(d - c, b - c);
				if (((d1 > 1e-9f && d2 < -1e-9f) || (d1 < -1e-9f && d2 > 1e-9f)) && ((d3 > 1e-9f && d4 < -1e-9f) || (d3 < -1e-9f && d4 > 1e-9f)))
				{
					return false;
				}
			}
			return true;
		}

		private static bool Inside(in float2 q, in float2 a, in float2 b, in float2 c)
		{
			return Cross(b - a, q - a) > 1e-9f && Cross(c - b, q - b) > 1e-9f && Cross(a - c, q - c) > 1e-9f;
		}

		// Cuts off convex corners holding no other corner until one triangle is left.
		private static List<int[]> ClipEars(List<int> polygon, Func<int, float2> p)
		{
			List<int[]> triangles = new List<int[]>();
			List<int> loop = new List<int>(polygon);
			while (loop.Count > 3)
			{
				int ear = -1;
				for (int i = 0; i < loop.Count && ear < 0; i++)
				{
					int a = loop[(i + loop.Count - 1) % loop.Count], b = loop[i], c = loop[(i + 1) % loop.Count];
					float2 pa = p(a), pb = p(b), pc = p(c);
					if (Cross(pb - pa, pc - pb) <= 1e-12f)
					{
						continue;
					}
					bool empty = true;
					foreach (int other in loop)
					{
						float2 q = p(other);
						if (other != a && other != b && other != c && q != pa && q != pb && q != pc && Inside(q, pa, pb, pc))
						{
							empty = false;
							break;
						}
					}
					if (empty)
					{
						ear = i;
					}
				}
				// A degenerate outline has no clean ear left; its next corner goes anyway.
				ear = Math.Max(ear, 0);
				triangles.Add(new[] { loop[(ear + loop.Count - 1) % loop.Count], loop[ear], loop[(ear + 1) % loop.Count] });
				loop.RemoveAt(ear);
			}
			if (loop.Count == 3)
			{
				triangles.Add(new[] { loop[0], loop[1], loop[2] });
			}
			return triangles;
		}

		// Flips unconstrained edges whose far corner lies in the other triangle's circumcircle.
		private static void FlipToDelaunay(List<int[]> triangles, HashSet<(int, int)> constraints, Func<int, float2> p)
		{
			for (int pass = 0, flipped = 1; flipped > 0 && pass < triangles.Count * 4 + 8; pass++)
			{
				flipped = 0;
				Dictionary<(int, int), (int triangle, int corner)> edges = new Dictionary<(int, int), (int, int)>();
				for (int t = 0; t < triangles.Count && flipped == 0; t++)
				{
					for (int e = 0; e < 3 && flipped == 0; e++)
					{
						int a = triangles[t][e], b = triangles[t][(e + 1) % 3], c = triangles[t][(e + 2) % 3];
						(int, int) key = Key(a, b);
						if (constraints.Contains(key))
						{
							continue;
						}
						if (!edges.TryGetValue(key, out var other))
						{
							edges[key] = (t, c);
							continue;
						}
						int d = other.corner;
						float2 pa = p(a), pb = p(b), pc = p(c), pd = p(d);
						if (InCircle(pa, pb, pc, pd) && Cross(pd - pc, pa - pc) > 1e-12f && Cross(pb - pc, pd - pc) > 1e-12f)
						{
							triangles[t] = new[] { c, a, d };
							triangles[other.triangle] = new[] { c, d, b };
							flipped = 1;
						}
					}
				}
			}
		}

		// Whether d lies inside the circle through the counter-clockwise a, b, c.
		private static bool InCircle(in float2 a, in float2 b, in float2 c, in float2 d)
		{
			double ax = a.x - d.x, ay = a.y - d.y, bx = b.x - d.x, by = b.y - d.y, cx = c.x - d.x, cy = c.y - d.y;
			double det = (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay) + (cx * cx + cy * cy) * (ax * by - bx * ay);
			return det > 1e-12;
		}
	}
}
