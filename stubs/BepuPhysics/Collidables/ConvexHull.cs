// Stands in for the physics engine (BepuPhysics): a convex hull shape built from a point cloud.
using System;
using System.Collections.Generic;
using System.Numerics;
using BepuUtilities;
using BepuUtilities.Memory;

namespace BepuPhysics.Collidables;

/// <summary>
/// One outward face of a hull: its plane and the indices of its three points.
/// </summary>
public struct HullBoundingPlane
{
	public Vector3 Normal;

	public float Offset;

	public int A;

	public int B;

	public int C;
}

/// <summary>
/// The points on a hull, centred on the hull's centroid, and its triangular faces. Both buffers come
/// from the pool given at construction and go back through Dispose.
/// </summary>
public unsafe struct ConvexHull : IConvexShape, IConvexGeometrySource
{
	public const int Id = 5;

	public Buffer<Vector3> Points;

	public Buffer<HullBoundingPlane> BoundingPlanes;

	/// <summary>
	/// Number of points in use; the buffer may be longer.
	/// </summary>
	public int PointCount;

	public int FaceCount;

	/// <summary>
	/// Builds the hull of the points. center receives the hull's centroid, which the stored points are
	/// relative to. Points inside the hull are dropped.
	/// </summary>
	public ConvexHull(ReadOnlySpan<Vector3> points, BufferPool pool, out Vector3 center)
	{
		if (points.Length == 0)
		{
			throw new ArgumentException("A convex hull needs at least one point.", nameof(points));
		}
		List<(int a, int b, int c)> faces = HullBuilder.Build(points);
		List<int> used = new List<int>();
		Dictionary<int, int> remap = new Dictionary<int, int>();
		if (faces.Count > 0)
		{
			foreach ((int a, int b, int c) face in faces)
			{
				foreach (int index in new[] { face.a, face.b, face.c })
				{
					if (!remap.ContainsKey(index))
					{
						remap[index] = used.Count;
						used.Add(index);
					}
				}
			}
		}
		else
		{
			// Flat or degenerate clouds have no volume, so every point is kept and there are no faces.
			for (int i = 0; i < points.Length; i++)
			{
				used.Add(i);
			}
		}
		center = HullBuilder.Centroid(points, faces);
		pool.Take(used.Count, out Points);
		PointCount = used.Count;
		for (int i = 0; i < used.Count; i++)
		{
			Points[i] = points[used[i]] - center;
		}
		pool.Take(Math.Max(faces.Count, 1), out BoundingPlanes);
		FaceCount = faces.Count;
		for (int i = 0; i < faces.Count; i++)
		{
			ref HullBoundingPlane plane = ref BoundingPlanes[i];
			plane.A = remap[faces[i].a];
			plane.B = remap[faces[i].b];
			plane.C = remap[faces[i].c];
			Vector3 a = Points[plane.A];
			plane.Normal = Vector3.Normalize(Vector3.Cross(Points[plane.B] - a, Points[plane.C] - a));
			plane.Offset = Vector3.Dot(plane.Normal, a);
		}
	}

	public void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		min = new Vector3(float.MaxValue);
		max = new Vector3(float.MinValue);
		for (int i = 0; i < PointCount; i++)
		{
			Vector3 p = Vector3.Transform(Points[i], orientation);
			min = Vector3.Min(min, p);
			max = Vector3.Max(max, p);
		}
	}

	/// <summary>
	/// Inertia of the solid hull of uniform density about its centroid. A flat hull spreads the mass
	/// over its points instead.
	/// </summary>
	public void ComputeInertia(float mass, out BodyInertia inertia)
	{
		Symmetric3x3 covariance = default;
		if (FaceCount > 0)
		{
			// Each face and the centroid bound a tetrahedron; its second moment is
			// det / 120 * (a a^T + b b^T + c c^T + s s^T).
			float volume = 0f;
			for (int i = 0; i < FaceCount; i++)
			{
				ref HullBoundingPlane plane = ref BoundingPlanes[i];
				Vector3 a = Points[plane.A];
				Vector3 b = Points[plane.B];
				Vector3 c = Points[plane.C];
				float det = Vector3.Dot(a, Vector3.Cross(b, c));
				volume += det / 6f;
				ShapeMath.AddOuterProduct(ref covariance, a, det / 120f);
				ShapeMath.AddOuterProduct(ref covariance, b, det / 120f);
				ShapeMath.AddOuterProduct(ref covariance, c, det / 120f);
				ShapeMath.AddOuterProduct(ref covariance, a + b + c, det / 120f);
			}
			float inverseVolume = 1f / volume;
			covariance.XX *= inverseVolume;
			covariance.YX *= inverseVolume;
			covariance.YY *= inverseVolume;
			covariance.ZX *= inverseVolume;
			covariance.ZY *= inverseVolume;
			covariance.ZZ *= inverseVolume;
		}
		else
		{
			for (int i = 0; i < PointCount; i++)
			{
				ShapeMath.AddOuterProduct(ref covariance, Points[i], 1f / PointCount);
			}
		}
		ShapeMath.InertiaFromCovariance(mass, covariance, out inertia);
	}

	public void Dispose(BufferPool pool)
	{
		pool.Return(ref Points);
		pool.Return(ref BoundingPlanes);
		PointCount = 0;
		FaceCount = 0;
	}

	ConvexGeometry IConvexGeometrySource.Geometry => new ConvexGeometry { Kind = ConvexKind.Hull, Points = Points.Memory, PointCount = PointCount };
}

/// <summary>
/// Incremental 3D hull: start from a tetrahedron of extreme points, then for each further point
/// replace the faces it sees with a fan from the point to their horizon.
/// </summary>
internal static class HullBuilder
{
	public static List<(int a, int b, int c)> Build(ReadOnlySpan<Vector3> source)
	{
		Vector3[] points = source.ToArray();
		List<(int a, int b, int c)> faces = new List<(int a, int b, int c)>();
		if (points.Length < 4)
		{
			return faces;
		}
		Vector3 min = points[0];
		Vector3 max = points[0];
		int i0 = 0;
		for (int i = 1; i < points.Length; i++)
		{
			min = Vector3.Min(min, points[i]);
			max = Vector3.Max(max, points[i]);
			if (points[i].X < points[i0].X)
			{
				i0 = i;
			}
		}
		float epsilon = MathF.Max((max - min).Length(), 1e-20f) * 1e-6f;
		int i1 = Farthest(points, i => Vector3.DistanceSquared(points[i], points[i0]));
		Vector3 lineDirection = points[i1] - points[i0];
		int i2 = Farthest(points, i => Vector3.Cross(points[i] - points[i0], lineDirection).LengthSquared());
		Vector3 planeNormal = Vector3.Cross(points[i1] - points[i0], points[i2] - points[i0]);
		if (planeNormal.Length() <= epsilon * epsilon || lineDirection.Length() <= epsilon)
		{
			return faces;
		}
		planeNormal = Vector3.Normalize(planeNormal);
		int i3 = Farthest(points, i => MathF.Abs(Vector3.Dot(points[i] - points[i0], planeNormal)));
		float height = Vector3.Dot(points[i3] - points[i0], planeNormal);
		if (MathF.Abs(height) <= epsilon)
		{
			return faces;
		}
		// Wind the first face away from the fourth point so every face normal points outward.
		if (height > 0f)
		{
			(i1, i2) = (i2, i1);
		}
		faces.Add((i0, i1, i2));
		faces.Add((i0, i3, i1));
		faces.Add((i1, i3, i2));
		faces.Add((i2, i3, i0));
		HashSet<(int, int)> visibleEdges = new HashSet<(int, int)>();
		List<int> visible = new List<int>();
		for (int p = 0; p < points.Length; p++)
		{
			if (p == i0 || p == i1 || p == i2 || p == i3)
			{
				continue;
			}
			visible.Clear();
			visibleEdges.Clear();
			for (int f = 0; f < faces.Count; f++)
			{
				(int a, int b, int c) face = faces[f];
				Vector3 normal = Vector3.Normalize(Vector3.Cross(points[face.b] - points[face.a], points[face.c] - points[face.a]));
				if (Vector3.Dot(normal, points[p] - points[face.a]) > epsilon)
				{
					visible.Add(f);
					visibleEdges.Add((face.a, face.b));
					visibleEdges.Add((face.b, face.c));
					visibleEdges.Add((face.c, face.a));
				}
			}
			if (visible.Count == 0)
			{
				continue;
			}
			// An edge of a visible face whose twin belongs to a hidden face lies on the horizon.
			List<(int, int)> horizon = new List<(int, int)>();
			foreach ((int a, int b) edge in visibleEdges)
			{
				if (!visibleEdges.Contains((edge.b, edge.a)))
				{
					horizon.Add(edge);
				}
			}
			for (int v = visible.Count - 1; v >= 0; v--)
			{
				int last = faces.Count - 1;
				faces[visible[v]] = faces[last];
				faces.RemoveAt(last);
			}
			foreach ((int a, int b) edge in horizon)
			{
				faces.Add((edge.a, edge.b, p));
			}
		}
		return faces;
	}

	private static int Farthest(Vector3[] points, Func<int, float> measure)
	{
		int best = 0;
		float bestValue = measure(0);
		for (int i = 1; i < points.Length; i++)
		{
			float value = measure(i);
			if (value > bestValue)
			{
				bestValue = value;
				best = i;
			}
		}
		return best;
	}

	/// <summary>
	/// Volume centroid of the faces, or the mean of the points when there are no faces.
	/// </summary>
	public static Vector3 Centroid(ReadOnlySpan<Vector3> points, List<(int a, int b, int c)> faces)
	{
		Vector3 mean = Vector3.Zero;
		for (int i = 0; i < points.Length; i++)
		{
			mean += points[i];
		}
		mean /= points.Length;
		if (faces.Count == 0)
		{
			return mean;
		}
		float totalWeight = 0f;
		Vector3 weighted = Vector3.Zero;
		foreach ((int a, int b, int c) face in faces)
		{
			Vector3 a = points[face.a] - mean;
			Vector3 b = points[face.b] - mean;
			Vector3 c = points[face.c] - mean;
			float det = Vector3.Dot(a, Vector3.Cross(b, c));
			totalWeight += det;
			weighted += det * (a + b + c) * 0.25f;
		}
		return totalWeight > 0f ? mean + weighted / totalWeight : mean;
	}
}
