// Part of the replacement for Elements.Assets' fonts: a glyph's outline (contours of line and Bézier edges), drawn as coverage or as a multi-channel signed distance field.
using System;
using System.Collections.Generic;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// The outline of a glyph: closed contours of lines and quadratic / cubic Bézier curves, filled
	/// by the nonzero rule.
	/// </summary>
	internal sealed class GlyphOutline
	{
		private const int RED = 1;
		private const int GREEN = 2;
		private const int BLUE = 4;
		private const int YELLOW = RED | GREEN;
		private const int MAGENTA = RED | BLUE;
		private const int CYAN = GREEN | BLUE;
		private const int WHITE = RED | GREEN | BLUE;

		/// <summary>
		/// One edge: a line (order 1) from p0 to p1, or a Bézier curve of order 2 (p0, p1, p2) or 3
		/// (p0 .. p3). Color holds the distance field channels the edge counts for.
		/// </summary>
		internal struct Edge
		{
			public int order;
			public float2 p0, p1, p2, p3;
			public int color;

			public float2 End => order switch { 1 => p1, 2 => p2, _ => p3 };

			public float2 Point(float t)
			{
				float s = 1f - t;
				return order switch
				{
					1 => p0 * s + p1 * t,
					2 => p0 * (s * s) + p1 * (2f * s * t) + p2 * (t * t),
					_ => p0 * (s * s * s) + p1 * (3f * s * s * t) + p2 * (3f * s * t * t) + p3 * (t * t * t)
				};
			}

			public float2 Derivative(float t)
			{
				float s = 1f - t;
				return order switch
				{
					1 => p1 - p0,
					2 => (p1 - p0) * (2f * s) + (p2 - p1) * (2f * t),
					_ => (p1 - p0) * (3f * s * s) + (p2 - p1) * (6f * s * t) + (p3 - p2) * (3f * t * t)
				};
			}

			private float2 SecondDerivative(float t)
			{
				return order switch
				{
					1 => float2.Zero,
					2 => (p2 - p1 * 2f + p0) * 2f,
					_ => (p2 - p1 * 2f + p0) * (6f * (1f - t)) + (p3 - p2 * 2f + p1) * (6f * t)
				};
			}

			/// <summary>The unit direction at t; where a curve's control point sits on its end, the chord's.</summary>
			public float2 Direction(float t)
			{
				float2 d = Derivative(t);
				if (d.x * d.x + d.y * d.y < 1e-12f)
				{
					d = End - p0;
				}
				float length = MathF.Sqrt(d.x * d.x + d.y * d.y);
				return length > 0f ? d / length : float2.Zero;
			}

			/// <summary>
			/// The distance from p to the nearest point of the edge, positive when p is left of the
			/// edge's direction; orthogonality is how far the direction to p is from the edge's normal
			/// (0 = straight off the edge), which breaks ties at shared corners.
			/// </summary>
			public float SignedDistance(in float2 p, out float orthogonality, out float param)
			{
				float t;
				if (order == 1)
				{
					float2 d = p1 - p0;
					float dd = d.x * d.x + d.y * d.y;
					t = dd > 0f ? Math.Clamp(((p.x - p0.x) * d.x + (p.y - p0.y) * d.y) / dd, 0f, 1f) : 0f;
				}
				else
				{
					t = NearestParameter(p);
				}
				param = t;
				float2 q = Point(t);
				float2 dir = Direction(t);
				float2 toPoint = p - q;
				float dist = MathF.Sqrt(toPoint.x * toPoint.x + toPoint.y * toPoint.y);
				float cross = dir.x * toPoint.y - dir.y * toPoint.x;
				orthogonality = dist > 0f ? MathF.Abs((dir.x * toPoint.x + dir.y * toPoint.y) / dist) : 0f;
				return cross >= 0f ? dist : -dist;
			}

			private float NearestParameter(in float2 p)
			{
				int samples = order == 2 ? 8 : 12;
				float bestT = 0f;
				float best = float.MaxValue;
				for (int i = 0; i <= samples; i++)
				{
					float t = (float)i / samples;
					float2 d = Point(t) - p;
					float dist = d.x * d.x + d.y * d.y;
					if (dist < best)
					{
						best = dist;
						bestT = t;
					}
				}
				// Newton steps on the derivative of the squared distance.
				for (int i = 0; i < 5; i++)
				{
					float2 d = Point(bestT) - p;
					float2 d1 = Derivative(bestT);
					float2 d2 = SecondDerivative(bestT);
					float f = d.x * d1.x + d.y * d1.y;
					float df = d1.x * d1.x + d1.y * d1.y + d.x * d2.x + d.y * d2.y;
					if (MathF.Abs(df) < 1e-12f)
					{
						break;
					}
					bestT = Math.Clamp(bestT - f / df, 0f, 1f);
				}
				return bestT;
			}

			/// <summary>
			/// Past an end of the edge, the distance to the end's tangent line instead (when nearer),
			/// which keeps channel edges straight through corners.
			/// </summary>
			public float PseudoDistance(in float2 p, float distance, float param)
			{
				if (param <= 0f)
				{
					float2 dir = Direction(0f);
					float2 aq = p - p0;
					if (aq.x * dir.x + aq.y * dir.y < 0f)
					{
						float pseudo = dir.x * aq.y - dir.y * aq.x;
						if (MathF.Abs(pseudo) <= MathF.Abs(distance))
						{
							return pseudo;
						}
					}
				}
				else if (param >= 1f)
				{
					float2 dir = Direction(1f);
					float2 bq = p - End;
					if (bq.x * dir.x + bq.y * dir.y > 0f)
					{
						float pseudo = dir.x * bq.y - dir.y * bq.x;
						if (MathF.Abs(pseudo) <= MathF.Abs(distance))
						{
							return pseudo;
						}
					}
				}
				return distance;
			}

			/// <summary>The part of the edge between two parameters.</summary>
			public Edge Part(float t0, float t1)
			{
				Edge left = SplitLeft(t1);
				if (t1 <= 0f)
				{
					return left;
				}
				return left.SplitRight(t0 / t1);
			}

			private Edge SplitLeft(float t)
			{
				Edge e = this;
				float2 a = MathX.LerpUnclamped(p0, p1, t);
				if (order == 1)
				{
					e.p1 = a;
					return e;
				}
				float2 b = MathX.LerpUnclamped(p1, p2, t);
				float2 ab = MathX.LerpUnclamped(a, b, t);
				if (order == 2)
				{
					e.p1 = a;
					e.p2 = ab;
					return e;
				}
				float2 c = MathX.LerpUnclamped(p2, p3, t);
				float2 bc = MathX.LerpUnclamped(b, c, t);
				e.p1 = a;
				e.p2 = ab;
				e.p3 = MathX.LerpUnclamped(ab, bc, t);
				return e;
			}

			private Edge SplitRight(float t)
			{
				Edge e = this;
				float2 a = MathX.LerpUnclamped(p0, p1, t);
				if (order == 1)
				{
					e.p0 = a;
					return e;
				}
				float2 b = MathX.LerpUnclamped(p1, p2, t);
				float2 ab = MathX.LerpUnclamped(a, b, t);
				if (order == 2)
				{
					e.p0 = ab;
					e.p1 = b;
					return e;
				}
				float2 c = MathX.LerpUnclamped(p2, p3, t);
				float2 bc = MathX.LerpUnclamped(b, c, t);
				e.p0 = MathX.LerpUnclamped(ab, bc, t);
				e.p1 = bc;
				e.p2 = c;
				return e;
			}
		}

		public readonly List<List<Edge>> Contours = new List<List<Edge>>();

		private float2 _pen;

		public void MoveTo(in float2 point)
		{
			Contours.Add(new List<Edge>());
			_pen = point;
		}

		public void LineTo(in float2 point)
		{
			if (point != _pen)
			{
				Add(new Edge { order = 1, p0 = _pen, p1 = point });
			}
		}

		public void QuadTo(in float2 control, in float2 point)
		{
			Add(new Edge { order = 2, p0 = _pen, p1 = control, p2 = point });
		}

		public void CubicTo(in float2 control0, in float2 control1, in float2 point)
		{
			Add(new Edge { order = 3, p0 = _pen, p1 = control0, p2 = control1, p3 = point });
		}

		private void Add(in Edge edge)
		{
			if (Contours.Count == 0)
			{
				Contours.Add(new List<Edge>());
			}
			Contours[Contours.Count - 1].Add(edge);
			_pen = edge.End;
		}

		/// <summary>A copy with every point mapped by p * scale + offset.</summary>
		public GlyphOutline Transformed(in float2 scale, in float2 offset)
		{
			GlyphOutline result = new GlyphOutline();
			foreach (List<Edge> contour in Contours)
			{
				List<Edge> edges = new List<Edge>(contour.Count);
				foreach (Edge edge in contour)
				{
					Edge e = edge;
					e.p0 = e.p0 * scale + offset;
					e.p1 = e.p1 * scale + offset;
					e.p2 = e.p2 * scale + offset;
					e.p3 = e.p3 * scale + offset;
					edges.Add(e);
				}
				result.Contours.Add(edges);
			}
			return result;
		}

		/// <summary>The outline as straight segments (curves cut into pieces), for fill tests.</summary>
		private List<(float2 a, float2 b)> Flatten()
		{
			List<(float2, float2)> segments = new List<(float2, float2)>();
			foreach (List<Edge> contour in Contours)
			{
				if (contour.Count == 0)
				{
					continue;
				}
				foreach (Edge edge in contour)
				{
					int pieces = edge.order == 1 ? 1 : 12;
					float2 previous = edge.p0;
					for (int i = 1; i <= pieces; i++)
					{
						float2 next = i == pieces ? edge.End : edge.Point((float)i / pieces);
						segments.Add((previous, next));
						previous = next;
					}
				}
				// Contours are closed even when their last edge stops short of the start.
				float2 end = contour[contour.Count - 1].End;
				if (end != contour[0].p0)
				{
					segments.Add((end, contour[0].p0));
				}
			}
			return segments;
		}

		private static int Winding(List<(float2 a, float2 b)> segments, in float2 p)
		{
			int winding = 0;
			foreach ((float2 a, float2 b) in segments)
			{
				if (a.y <= p.y)
				{
					if (b.y > p.y && Side(a, b, p) > 0f)
					{
						winding++;
					}
				}
				else if (b.y <= p.y && Side(a, b, p) < 0f)
				{
					winding--;
				}
			}
			return winding;
		}

		private static float Side(in float2 a, in float2 b, in float2 p) => (b.x - a.x) * (p.y - a.y) - (p.x - a.x) * (b.y - a.y);

		/// <summary>
		/// Draws the coverage of the outline (already in the target's local pixels) into the target,
		/// 4x4 samples per pixel, as white with the coverage in alpha.
		/// </summary>
		public void RenderCoverage(in GlyphTarget target)
		{
			List<(float2 a, float2 b)> segments = Flatten();
			int2 size = target.LocalSize;
			const int SAMPLES = 4;
			List<(float x, int dir)> crossings = new List<(float, int)>();
			float[] coverage = new float[size.x];
			for (int y = 0; y < size.y; y++)
			{
				Array.Clear(coverage, 0, coverage.Length);
				for (int sy = 0; sy < SAMPLES; sy++)
				{
					float py = y + (sy + 0.5f) / SAMPLES;
					crossings.Clear();
					foreach ((float2 a, float2 b) in segments)
					{
						if ((a.y <= py && b.y > py) || (b.y <= py && a.y > py))
						{
							float x = a.x + (py - a.y) / (b.y - a.y) * (b.x - a.x);
							crossings.Add((x, b.y > a.y ? 1 : -1));
						}
					}
					crossings.Sort((l, r) => l.x.CompareTo(r.x));
					int winding = 0;
					int next = 0;
					for (int x = 0; x < size.x; x++)
					{
						for (int sx = 0; sx < SAMPLES; sx++)
						{
							float px = x + (sx + 0.5f) / SAMPLES;
							while (next < crossings.Count && crossings[next].x <= px)
							{
								winding += crossings[next].dir;
								next++;
							}
							if (winding != 0)
							{
								coverage[x] += 1f / (SAMPLES * SAMPLES);
							}
						}
					}
				}
				for (int x = 0; x < size.x; x++)
				{
					target.Write(x, y, new color(1f, 1f, 1f, MathX.Clamp01(coverage[x])));
				}
			}
		}

		/// <summary>
		/// Draws the multi-channel signed distance field of the outline (already in the target's local
		/// pixels) into the target: each of RGB holds the distance to the nearest edge of its channel,
		/// alpha the true distance, as 0.5 + distance / range (inside is above 0.5).
		/// </summary>
		public void RenderMSDF(in GlyphTarget target, float range)
		{
			ColorEdges();
			List<(float2 a, float2 b)> segments = Flatten();
			// The side edges turn their inside to depends on the outer contours' direction.
			float orientation = SignedArea(segments) >= 0f ? 1f : -1f;
			int2 size = target.LocalSize;
			range = MathF.Max(range, 1e-3f);
			Span<float> best = stackalloc float[3];
			Span<float> bestOrthogonality = stackalloc float[3];
			Span<float> values = stackalloc float[3];
			Span<int> bestEdge = stackalloc int[3];
			Span<float> bestParam = stackalloc float[3];
			List<Edge> edges = new List<Edge>();
			foreach (List<Edge> contour in Contours)
			{
				edges.AddRange(contour);
			}
			for (int y = 0; y < size.y; y++)
			{
				for (int x = 0; x < size.x; x++)
				{
					float2 p = new float2(x + 0.5f, y + 0.5f);
					float trueDistance = float.MaxValue;
					float trueOrthogonality = 1f;
					for (int c = 0; c < 3; c++)
					{
						best[c] = float.MaxValue;
						bestOrthogonality[c] = 1f;
						bestEdge[c] = -1;
					}
					for (int e = 0; e < edges.Count; e++)
					{
						float d = edges[e].SignedDistance(p, out float orthogonality, out float param);
						float abs = MathF.Abs(d);
						if (Closer(abs, orthogonality, MathF.Abs(trueDistance), trueOrthogonality))
						{
							trueDistance = d;
							trueOrthogonality = orthogonality;
						}
						for (int c = 0; c < 3; c++)
						{
							if ((edges[e].color & (1 << c)) != 0 && Closer(abs, orthogonality, MathF.Abs(best[c]), bestOrthogonality[c]))
							{
								best[c] = d;
								bestOrthogonality[c] = orthogonality;
								bestEdge[c] = e;
								bestParam[c] = param;
							}
						}
					}
					bool inside = Winding(segments, p) != 0;
					float signedTrue = edges.Count == 0 ? -range : (inside ? 1f : -1f) * MathF.Abs(trueDistance);
					for (int c = 0; c < 3; c++)
					{
						values[c] = bestEdge[c] < 0 ? signedTrue : edges[bestEdge[c]].PseudoDistance(p, best[c], bestParam[c]) * orientation;
					}
					float median = MathF.Max(MathF.Min(values[0], values[1]), MathF.Min(MathF.Max(values[0], values[1]), values[2]));
					// Where the channels would put the pixel on the wrong side (overlapping contours,
					// clashing corners), the plain distance is used in all three.
					if ((median > 0f) != inside)
					{
						values[0] = values[1] = values[2] = signedTrue;
					}
					target.Write(x, y, new color(Encode(values[0], range), Encode(values[1], range), Encode(values[2], range), Encode(signedTrue, range)));
				}
			}
		}

		private static bool Closer(float distance, float orthogonality, float bestDistance, float bestOrthogonality)
		{
			if (MathF.Abs(distance - bestDistance) <= 1e-5f)
			{
				return orthogonality < bestOrthogonality;
			}
			return distance < bestDistance;
		}

		private static float Encode(float distance, float range) => MathX.Clamp01(0.5f + distance / range);

		private static float SignedArea(List<(float2 a, float2 b)> segments)
		{
			float area = 0f;
			foreach ((float2 a, float2 b) in segments)
			{
				area += a.x * b.y - b.x * a.y;
			}
			return area * 0.5f;
		}

		/// <summary>
		/// Gives every edge its channels: edges meeting at a sharp corner get different colors that
		/// share one channel, so the corner stays sharp in the median of the three.
		/// </summary>
		private void ColorEdges()
		{
			const float CROSS_THRESHOLD = 0.14112f; // sin(3 radians)
			for (int ci = 0; ci < Contours.Count; ci++)
			{
				List<Edge> contour = Contours[ci];
				int count = contour.Count;
				if (count == 0)
				{
					continue;
				}
				List<int> corners = new List<int>();
				float2 previous = contour[count - 1].Direction(1f);
				for (int i = 0; i < count; i++)
				{
					float2 current = contour[i].Direction(0f);
					float dot = previous.x * current.x + previous.y * current.y;
					float cross = previous.x * current.y - previous.y * current.x;
					if (dot <= 0f || MathF.Abs(cross) > CROSS_THRESHOLD)
					{
						corners.Add(i);
					}
					previous = contour[i].Direction(1f);
				}
				if (corners.Count == 0)
				{
					SetColor(contour, 0, count, WHITE);
				}
				else if (corners.Count == 1)
				{
					// A teardrop: the one corner is kept sharp by three colors along the contour.
					if (count < 3)
					{
						List<Edge> parts = new List<Edge>();
						for (int i = 0; i < count; i++)
						{
							Edge edge = contour[(corners[0] + i) % count];
							parts.Add(edge.Part(0f, 1f / 3f));
							parts.Add(edge.Part(1f / 3f, 2f / 3f));
							parts.Add(edge.Part(2f / 3f, 1f));
						}
						contour.Clear();
						contour.AddRange(parts);
						corners[0] = 0;
						count = contour.Count;
					}
					int[] colors = { CYAN, WHITE, MAGENTA };
					for (int i = 0; i < count; i++)
					{
						int index = (corners[0] + i) % count;
						int third = (int)(3 + 2.875f * i / (count - 1) - 1.4375f + 0.5f) - 3;
						Edge edge = contour[index];
						edge.color = colors[1 + third];
						contour[index] = edge;
					}
				}
				else
				{
					int color = CYAN;
					int initial = color;
					int spline = 0;
					int start = corners[0];
					for (int i = 0; i < count; i++)
					{
						int index = (start + i) % count;
						if (spline + 1 < corners.Count && corners[spline + 1] == index)
						{
							spline++;
							color = SwitchColor(color, spline == corners.Count - 1 ? initial : 0);
						}
						Edge edge = contour[index];
						edge.color = color;
						contour[index] = edge;
					}
				}
			}
		}

		private static void SetColor(List<Edge> contour, int start, int count, int color)
		{
			for (int i = start; i < count; i++)
			{
				Edge edge = contour[i];
				edge.color = color;
				contour[i] = edge;
			}
		}

		/// <summary>The next of cyan, magenta and yellow, never one sharing only one channel with banned.</summary>
		private static int SwitchColor(int color, int banned)
		{
			int combined = color & banned;
			if (combined == RED || combined == GREEN || combined == BLUE)
			{
				return combined ^ WHITE;
			}
			int shifted = color << 1;
			return (shifted | shifted >> 3) & WHITE;
		}
	}
}
