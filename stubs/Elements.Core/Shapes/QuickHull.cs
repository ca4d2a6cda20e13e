// Replacement for Elements.Core: QuickHull, the convex hull of a point cloud (its faces and edges).
using System;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// A hull over the points given: its triangles (wound outwards) and each of its edges once. Points
	/// that all lie in one plane give the outline polygon's edges and no faces.
	/// </summary>
	public class CreateHullResult
	{
		public readonly float3[] Points;

		public readonly List<(int a, int b, int c)> Faces = new List<(int, int, int)>();

		public readonly List<(int a, int b)> Edges = new List<(int, int)>();

		public CreateHullResult(float3[] points)
		{
			Points = points;
		}
	}

	/// <summary>
	/// Builds convex hulls incrementally: a first tetrahedron, then each point outside it replaces
	/// the faces it sees with a fan to their horizon.
	/// </summary>
	public class QuickHull
	{
		private const float EPSILON = 1e-6f;

		/// <summary>
		/// maxVertices stops growing the hull once it has that many vertices (-1: no limit); the
		/// indices of the hull's vertices are added to hullVertices when one is given.
		/// </summary>
		public CreateHullResult CreateHull(float3[] points, int maxVertices = -1, ICollection<int> hullVertices = null)
		{
			CreateHullResult result = new CreateHullResult(points);
			if (points.Length < 2)
			{
				return result;
			}
			float scale = 0f;
			foreach (float3 p in points)
			{
				scale = MathX.Max(scale, MathX.MaxComponent(MathX.Abs(p)));
			}
			float eps = EPSILON * MathX.Max(scale, 1f);
			// The seed: the two farthest apart of the extreme points, the point farthest from their
			// line, and the one farthest from their plane.
			int a = 0, b = 0;
			for (int i = 1; i < points.Length; i++)
			{
				if (points[i].x < points[a].x) a = i;
				if (points[i].x > points[b].x) b = i;
			}
			if (MathX.Distance(points[a], points[b]) <= eps)
			{
				for (int i = 0; i < points.Length; i++)
				{
					if (MathX.Distance(points[i], points[a]) > MathX.Distance(points[b], points[a])) b = i;
				}
			}
			if (MathX.Distance(points[a], points[b]) <= eps)
			{
				return result;
			}
			int c = -1;
			float best = eps;
			float3 ab = (points[b] - points[a]).Normalized;
			for (int i = 0; i < points.Length; i++)
			{
				float3 ap = points[i] - points[a];
				float d = (ap - ab * MathX.Dot(ap, ab)).Magnitude;
				if (d > best)
				{
					best = d;
					c = i;
				}
			}
			if (c < 0)
			{
				result.Edges.Add((a, b));
				Collect(result, hullVertices);
				return result;
			}
			float3 normal = MathX.Cross(points[b] - points[a], points[c] - points[a]).Normalized;
			int d4 = -1;
			best = eps;
			for (int i = 0; i < points.Length; i++)
			{
				float dist = MathX.Abs(MathX.Dot(points[i] - points[a], normal));
				if (dist > best)
				{
					best = dist;
					d4 = i;
				}
			}
			if (d4 < 0)
			{
				Outline(result, points, a, normal);
			}
			else
			{
				Solid(result, points, a, b, c, d4, eps, maxVertices);
			}
			Collect(result, hullVertices);
			return result;
		}

		private static void Collect(CreateHullResult result, ICollection<int> hullVertices)
		{
			if (hullVertices == null)
			{
				return;
			}
			HashSet<int> seen = new HashSet<int>();
			foreach ((int a, int b) in result.Edges)
			{
				if (seen.Add(a)) hullVertices.Add(a);
				if (seen.Add(b)) hullVertices.Add(b);
			}
		}

		/// <summary>
		/// Flat points: the convex outline in their plane (monotone chain over plane coordinates).
		/// </summary>
		private static void Outline(CreateHullResult result, float3[] points, int origin, float3 normal)
		{
			float3 u = MathX.Cross(normal, MathX.Abs(normal.x) < 0.9f ? float3.Right : float3.Up).Normalized;
			float3 v = MathX.Cross(normal, u);
			List<(float x, float y, int index)> flat = new List<(float, float, int)>();
			for (int i = 0; i < points.Length; i++)
			{
				float3 p = points[i] - points[origin];
				flat.Add((MathX.Dot(p, u), MathX.Dot(p, v), i));
			}
			flat.Sort((p, q) => p.x != q.x ? p.x.CompareTo(q.x) : p.y.CompareTo(q.y));
			List<(float x, float y, int index)> hull = new List<(float, float, int)>();
			for (int pass = 0; pass < 2; pass++)
			{
				int start = hull.Count;
				for (int k = 0; k < flat.Count; k++)
				{
					var p = flat[pass == 0 ? k : flat.Count - 1 - k];
					while (hull.Count >= start + 2)
					{
						var o = hull[hull.Count - 2];
						var q = hull[hull.Count - 1];
						if ((q.x - o.x) * (p.y - o.y) - (q.y - o.y) * (p.x - o.x) > 0f)
						{
							break;
						}
						hull.RemoveAt(hull.Count - 1);
					}
					hull.Add(p);
				}
				hull.RemoveAt(hull.Count - 1);
			}
			for (int i = 0; i < hull.Count; i++)
			{
				result.Edges.Add((hull[i].index, hull[(i + 1) % hull.Count].index));
			}
		}

		private static void Solid(CreateHullResult result, float3[] points, int a, int b, int c, int d, float eps, int maxVertices)
		{
			List<(int a, int b, int c)> faces = result.Faces;
			if (MathX.Dot(MathX.Cross(points[b] - points[a], points[c] - points[a]), points[d] - points[a]) > 0f)
			{
				(b, c) = (c, b);
			}
			faces.Add((a, b, c));
			faces.Add((a, d, b));
			faces.Add((b, d, c));
			faces.Add((c, d, a));
			int vertices = 4;
			for (int i = 0; i < points.Length; i++)
			{
				if (maxVertices > 0 && vertices >= maxVertices)
				{
					break;
				}
				float3 p = points[i];
				List<int> visible = new List<int>();
				for (int f = 0; f < faces.Count; f++)
				{
					if (Distance(points, faces[f], p) > eps)
					{
						visible.Add(f);
					}
				}
				if (visible.Count == 0)
				{
					continue;
				}
				// Edges of the visible faces that no other visible face shares form the horizon.
				Dictionary<(int, int), int> edges = new Dictionary<(int, int), int>();
				foreach (int f in visible)
				{
					var (x, y, z) = faces[f];
					foreach (var edge in new[] { (x, y), (y, z), (z, x) })
					{
						if (!edges.Remove((edge.Item2, edge.Item1)))
						{
							edges[edge] = f;
						}
					}
				}
				for (int k = visible.Count - 1; k >= 0; k--)
				{
					faces.RemoveAt(visible[k]);
				}
				foreach ((int from, int to) in edges.Keys)
				{
					faces.Add((from, to, i));
				}
				vertices++;
			}
			HashSet<(int, int)> seen = new HashSet<(int, int)>();
			foreach (var (x, y, z) in faces)
			{
				foreach (var (p, q) in new[] { (x, y), (y, z), (z, x) })
				{
					if (seen.Add((Math.Min(p, q), Math.Max(p, q))))
					{
						result.Edges.Add((p, q));
					}
				}
			}
		}

		private static float Distance(float3[] points, (int a, int b, int c) face, in float3 point)
		{
			float3 normal = MathX.Cross(points[face.b] - points[face.a], points[face.c] - points[face.a]).Normalized;
			return MathX.Dot(point - points[face.a], normal);
		}

		/// <summary>
		/// Hands each hull edge to drawLine, its ends scaled by scale; with pointDraw each hull vertex
		/// also comes as a zero length line.
		/// </summary>
		public void DebugHull(CreateHullResult hull, Action<float3, float3> drawLine, float scale = 1f, bool pointDraw = true)
		{
			foreach ((int a, int b) in hull.Edges)
			{
				drawLine(hull.Points[a] * scale, hull.Points[b] * scale);
			}
			if (pointDraw)
			{
				HashSet<int> drawn = new HashSet<int>();
				foreach ((int a, int b) in hull.Edges)
				{
					if (drawn.Add(a)) drawLine(hull.Points[a] * scale, hull.Points[a] * scale);
					if (drawn.Add(b)) drawLine(hull.Points[b] * scale, hull.Points[b] * scale);
				}
			}
		}
	}
}
