// Stands in for the physics engine (BepuPhysics): distance, ray, sweep and contact tests between
// convex shapes, on their support mappings.
using System;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace BepuPhysics.Collidables;

internal enum CastResult
{
	Miss,
	HitAtZero,
	Hit
}

internal static class ConvexQueries
{
	private struct Vertex
	{
		public Vector3 W;

		public Vector3 A;

		public Vector3 B;
	}

	private struct Simplex
	{
		public Vertex V0;

		public Vertex V1;

		public Vertex V2;

		public Vertex V3;

		public int Count;

		public float L0;

		public float L1;

		public float L2;

		public float L3;

		[UnscopedRef]
		public ref Vertex this[int i] => ref Unsafe.Add(ref V0, i);

		[UnscopedRef]
		public ref float Lambda(int i) => ref Unsafe.Add(ref L0, i);
	}

	/// <summary>
	/// Closest points of the two cores by GJK on their Minkowski difference; separation is the offset
	/// from b's closest point to a's, computed from the difference points themselves, so it keeps its
	/// precision when the shapes are far from the origin. Returns false when the cores overlap,
	/// leaving the outputs meaningless.
	/// </summary>
	public static bool CoreDistance(in PosedConvex a, in PosedConvex b, out float distance, out Vector3 separation, out Vector3 pointA, out Vector3 pointB)
	{
		Vector3 direction = a.Position - b.Position;
		if (direction.LengthSquared() < 1e-12f)
		{
			direction = Vector3.UnitX;
		}
		Simplex simplex = default;
		simplex.V0 = Support(a, b, -direction);
		simplex.Count = 1;
		simplex.L0 = 1f;
		Vector3 v = simplex.V0.W;
		float previous = float.MaxValue;
		for (int iteration = 0; iteration < 64; iteration++)
		{
			float vv = v.LengthSquared();
			if (vv < 1e-14f)
			{
				break;
			}
			Vertex w = Support(a, b, -v);
			// v is the closest point once no support point lies meaningfully closer to the origin
			// along v.
			float gap = vv - Vector3.Dot(v, w.W);
			if (gap <= 1e-6f * vv || gap <= 1e-12f)
			{
				break;
			}
			bool duplicate = false;
			for (int i = 0; i < simplex.Count; i++)
			{
				if (Vector3.DistanceSquared(simplex[i].W, w.W) < 1e-14f)
				{
					duplicate = true;
				}
			}
			if (duplicate)
			{
				break;
			}
			simplex[simplex.Count++] = w;
			if (!Reduce(ref simplex, out v))
			{
				distance = 0f;
				separation = pointA = pointB = default;
				return false;
			}
			float length = v.LengthSquared();
			if (length >= previous)
			{
				break;
			}
			previous = length;
		}
		pointA = Vector3.Zero;
		pointB = Vector3.Zero;
		for (int i = 0; i < simplex.Count; i++)
		{
			pointA += simplex[i].A * simplex.Lambda(i);
			pointB += simplex[i].B * simplex.Lambda(i);
		}
		distance = v.Length();
		separation = v;
		return distance > 1e-7f;
	}

	private static Vertex Support(in PosedConvex a, in PosedConvex b, Vector3 direction)
	{
		Vertex vertex;
		vertex.A = a.CoreSupport(direction);
		vertex.B = b.CoreSupport(-direction);
		vertex.W = vertex.A - vertex.B;
		return vertex;
	}

	/// <summary>
	/// Replaces the simplex by the smallest sub-simplex holding its point closest to the origin and
	/// returns that point. Returns false when a tetrahedron contains the origin.
	/// </summary>
	private static bool Reduce(ref Simplex s, out Vector3 closest)
	{
		switch (s.Count)
		{
			case 2:
				closest = ClosestOnSegment(ref s, 0, 1);
				return true;
			case 3:
				closest = ClosestOnTriangle(ref s, 0, 1, 2);
				return true;
			default:
				return ClosestOnTetrahedron(ref s, out closest);
		}
	}

	private static Vector3 Keep(ref Simplex s, int i0, float l0)
	{
		Vertex v0 = s[i0];
		s.V0 = v0;
		s.L0 = l0;
		s.Count = 1;
		return v0.W;
	}

	private static Vector3 Keep(ref Simplex s, int i0, int i1, float l0, float l1)
	{
		Vertex v0 = s[i0];
		Vertex v1 = s[i1];
		s.V0 = v0;
		s.V1 = v1;
		s.L0 = l0;
		s.L1 = l1;
		s.Count = 2;
		return v0.W * l0 + v1.W * l1;
	}

	private static Vector3 ClosestOnSegment(ref Simplex s, int ia, int ib)
	{
		Vector3 a = s[ia].W;
		Vector3 ab = s[ib].W - a;
		float denominator = ab.LengthSquared();
		float t = denominator > 0f ? -Vector3.Dot(a, ab) / denominator : 0f;
		if (t <= 0f)
		{
			return Keep(ref s, ia, 1f);
		}
		if (t >= 1f)
		{
			return Keep(ref s, ib, 1f);
		}
		return Keep(ref s, ia, ib, 1f - t, t);
	}

	/// <summary>
	/// Closest point of a triangle to the origin by Voronoi regions.
	/// </summary>
	private static Vector3 ClosestOnTriangle(ref Simplex s, int ia, int ib, int ic)
	{
		Vector3 a = s[ia].W;
		Vector3 b = s[ib].W;
		Vector3 c = s[ic].W;
		Vector3 ab = b - a;
		Vector3 ac = c - a;
		float d1 = -Vector3.Dot(ab, a);
		float d2 = -Vector3.Dot(ac, a);
		if (d1 <= 0f && d2 <= 0f)
		{
			return Keep(ref s, ia, 1f);
		}
		float d3 = -Vector3.Dot(ab, b);
		float d4 = -Vector3.Dot(ac, b);
		if (d3 >= 0f && d4 <= d3)
		{
			return Keep(ref s, ib, 1f);
		}
		float vc = d1 * d4 - d3 * d2;
		if (vc <= 0f && d1 >= 0f && d3 <= 0f)
		{
			float t = d1 / (d1 - d3);
			return Keep(ref s, ia, ib, 1f - t, t);
		}
		float d5 = -Vector3.Dot(ab, c);
		float d6 = -Vector3.Dot(ac, c);
		if (d6 >= 0f && d5 <= d6)
		{
			return Keep(ref s, ic, 1f);
		}
		float vb = d5 * d2 - d1 * d6;
		if (vb <= 0f && d2 >= 0f && d6 <= 0f)
		{
			float t = d2 / (d2 - d6);
			return Keep(ref s, ia, ic, 1f - t, t);
		}
		float va = d3 * d6 - d5 * d4;
		if (va <= 0f && d4 - d3 >= 0f && d5 - d6 >= 0f)
		{
			float t = (d4 - d3) / (d4 - d3 + (d5 - d6));
			return Keep(ref s, ib, ic, 1f - t, t);
		}
		float denominator = 1f / (va + vb + vc);
		float v = vb * denominator;
		float w = vc * denominator;
		Vertex v0 = s[ia];
		Vertex v1 = s[ib];
		Vertex v2 = s[ic];
		s.V0 = v0;
		s.V1 = v1;
		s.V2 = v2;
		s.L0 = 1f - v - w;
		s.L1 = v;
		s.L2 = w;
		s.Count = 3;
		return a + ab * v + ac * w;
	}

	private static bool ClosestOnTetrahedron(ref Simplex s, out Vector3 closest)
	{
		// Each face paired with the vertex opposite it.
		Span<int> faces = stackalloc int[] { 0, 1, 2, 3, 0, 2, 3, 1, 0, 3, 1, 2, 1, 3, 2, 0 };
		float best = float.MaxValue;
		Simplex bestSimplex = default;
		closest = default;
		bool outsideAny = false;
		for (int f = 0; f < 4; f++)
		{
			int i0 = faces[f * 4];
			int i1 = faces[f * 4 + 1];
			int i2 = faces[f * 4 + 2];
			int opposite = faces[f * 4 + 3];
			Vector3 p0 = s[i0].W;
			Vector3 normal = Vector3.Cross(s[i1].W - p0, s[i2].W - p0);
			float originSide = Vector3.Dot(normal, -p0);
			float oppositeSide = Vector3.Dot(normal, s[opposite].W - p0);
			// The origin lies beyond this face when it is on the other side from the fourth vertex;
			// a flat tetrahedron counts every face.
			if (originSide * oppositeSide < 0f || MathF.Abs(oppositeSide) < 1e-12f)
			{
				outsideAny = true;
				Simplex candidate = s;
				Vector3 point = ClosestOnTriangle(ref candidate, i0, i1, i2);
				float length = point.LengthSquared();
				if (length < best)
				{
					best = length;
					bestSimplex = candidate;
					closest = point;
				}
			}
		}
		if (!outsideAny)
		{
			return false;
		}
		s = bestSimplex;
		return true;
	}

	/// <summary>
	/// Distance between the surfaces (cores plus margins) and the normal from b toward a. Returns false
	/// when the cores overlap, in which case only Penetration can tell the depth.
	/// </summary>
	public static bool Distance(in PosedConvex a, in PosedConvex b, out float distance, out Vector3 normal, out Vector3 surfaceA, out Vector3 surfaceB)
	{
		if (!CoreDistance(a, b, out float coreDistance, out Vector3 separation, out Vector3 pointA, out Vector3 pointB))
		{
			distance = 0f;
			normal = surfaceA = surfaceB = default;
			return false;
		}
		normal = separation / coreDistance;
		distance = coreDistance - a.Margin - b.Margin;
		surfaceA = pointA - normal * a.Margin;
		surfaceB = pointB + normal * b.Margin;
		return true;
	}

	/// <summary>
	/// Moves a by velocity * t for t from 0 to maximumT until it comes within tolerance of b.
	/// Each step advances to where a would reach the current separating plane, which can never pass
	/// the first contact, so the earliest touch is found.
	/// </summary>
	public static CastResult Cast(in PosedConvex a, Vector3 velocity, in PosedConvex b, float maximumT, float tolerance, int maximumIterations, out float t, out Vector3 normal, out Vector3 location)
	{
		t = 0f;
		normal = default;
		location = default;
		PosedConvex moving = a;
		for (int iteration = 0; iteration < maximumIterations; iteration++)
		{
			moving.Position = a.Position + velocity * t;
			bool separated = Distance(moving, b, out float distance, out Vector3 currentNormal, out _, out Vector3 surfaceB);
			if (separated)
			{
				normal = currentNormal;
				location = surfaceB;
			}
			if (!separated || distance <= tolerance)
			{
				return t == 0f ? CastResult.HitAtZero : CastResult.Hit;
			}
			float closing = -Vector3.Dot(velocity, currentNormal);
			if (closing <= 1e-12f)
			{
				return CastResult.Miss;
			}
			t += distance / closing;
			if (t > maximumT)
			{
				return CastResult.Miss;
			}
		}
		return CastResult.Miss;
	}

	private static readonly Vector3[] SampleAxes = BuildSampleAxes();

	private static Vector3[] BuildSampleAxes()
	{
		Vector3[] axes = new Vector3[13];
		int count = 0;
		for (int x = -1; x <= 1; x++)
		{
			for (int y = -1; y <= 1; y++)
			{
				for (int z = -1; z <= 1; z++)
				{
					// One of each opposite pair; both signs are tried when testing.
					Vector3 axis = new Vector3(x, y, z);
					if (x > 0 || (x == 0 && y > 0) || (x == 0 && y == 0 && z > 0))
					{
						axes[count++] = Vector3.Normalize(axis);
					}
				}
			}
		}
		return axes;
	}

	/// <summary>
	/// Estimates how deeply overlapping shapes interpenetrate: the smallest overlap along the line
	/// between the centres, both shapes' local axes, a triangle's face normal and 13 fixed
	/// directions. normal points from b toward a and contact lies midway between the deepest points.
	/// </summary>
	public static void Penetration(in PosedConvex a, in PosedConvex b, out float depth, out Vector3 normal, out Vector3 contact)
	{
		depth = float.MaxValue;
		normal = Vector3.UnitY;
		TryAxis(a, b, a.Position - b.Position, ref depth, ref normal);
		for (int i = 0; i < 3; i++)
		{
			Vector3 local = i == 0 ? Vector3.UnitX : i == 1 ? Vector3.UnitY : Vector3.UnitZ;
			TryAxis(a, b, Vector3.Transform(local, a.Orientation), ref depth, ref normal);
			TryAxis(a, b, Vector3.Transform(local, b.Orientation), ref depth, ref normal);
		}
		TryAxis(a, b, FaceNormal(a), ref depth, ref normal);
		TryAxis(a, b, FaceNormal(b), ref depth, ref normal);
		foreach (Vector3 axis in SampleAxes)
		{
			TryAxis(a, b, axis, ref depth, ref normal);
		}
		Vector3 deepestA = a.CoreSupport(-normal) - normal * a.Margin;
		Vector3 deepestB = b.CoreSupport(normal) + normal * b.Margin;
		contact = (deepestA + deepestB) * 0.5f;
	}

	private static Vector3 FaceNormal(in PosedConvex shape)
	{
		if (shape.Geometry.Kind != ConvexKind.Triangle)
		{
			return Vector3.Zero;
		}
		ref readonly ConvexGeometry g = ref shape.Geometry;
		return Vector3.Transform(Vector3.Cross(g.B - g.A, g.C - g.A), shape.Orientation);
	}

	private static void TryAxis(in PosedConvex a, in PosedConvex b, Vector3 axis, ref float depth, ref Vector3 normal)
	{
		float length = axis.Length();
		if (length < 1e-9f)
		{
			return;
		}
		axis /= length;
		for (int sign = 0; sign < 2; sign++)
		{
			Vector3 n = sign == 0 ? axis : -axis;
			// Along n, b reaches up to its support in n and a reaches down to its support in -n;
			// their difference is how far a must move along n to clear b.
			float overlap = Vector3.Dot(b.CoreSupport(n), n) + b.Margin - Vector3.Dot(a.CoreSupport(-n), n) + a.Margin;
			if (overlap < depth)
			{
				depth = overlap;
				normal = n;
			}
		}
	}

	/// <summary>
	/// Ray against a triangle from either side. t is in units of the direction's length; normal is
	/// the face normal, not normalized, in the triangle's space.
	/// </summary>
	public static bool RayTriangle(Vector3 origin, Vector3 direction, Vector3 a, Vector3 b, Vector3 c, float maximumT, out float t, out Vector3 normal)
	{
		Vector3 ab = b - a;
		Vector3 ac = c - a;
		normal = Vector3.Cross(ab, ac);
		Vector3 p = Vector3.Cross(direction, ac);
		float determinant = Vector3.Dot(ab, p);
		t = 0f;
		if (MathF.Abs(determinant) < 1e-20f)
		{
			return false;
		}
		float inverse = 1f / determinant;
		Vector3 toOrigin = origin - a;
		float u = Vector3.Dot(toOrigin, p) * inverse;
		if (u < 0f || u > 1f)
		{
			return false;
		}
		Vector3 q = Vector3.Cross(toOrigin, ab);
		float v = Vector3.Dot(direction, q) * inverse;
		if (v < 0f || u + v > 1f)
		{
			return false;
		}
		t = Vector3.Dot(ac, q) * inverse;
		return t >= 0f && t <= maximumT;
	}
}
