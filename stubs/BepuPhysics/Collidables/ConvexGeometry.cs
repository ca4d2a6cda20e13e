// Stands in for the physics engine (BepuPhysics): the support mapping every convex shape is reduced
// to for ray casts, sweeps and contacts.
using System;
using System.Numerics;

namespace BepuPhysics.Collidables;

internal enum ConvexKind
{
	Point,
	Segment,
	Box,
	Triangle,
	Cylinder,
	Hull
}

/// <summary>
/// A convex core plus a round margin around it: a sphere is a point with a margin, a capsule a segment
/// with a margin. Queries run on the core and add the margin, which keeps round shapes exact.
/// </summary>
internal unsafe struct ConvexGeometry
{
	public ConvexKind Kind;

	/// <summary>
	/// Box half extents, or the first triangle vertex.
	/// </summary>
	public Vector3 A;

	public Vector3 B;

	public Vector3 C;

	public float Radius;

	public float HalfLength;

	public float Margin;

	public Vector3* Points;

	public int PointCount;

	/// <summary>
	/// The core's farthest point along the direction, in the shape's local space.
	/// </summary>
	public Vector3 CoreSupport(Vector3 d)
	{
		switch (Kind)
		{
			case ConvexKind.Point:
				return Vector3.Zero;
			case ConvexKind.Segment:
				return new Vector3(0f, d.Y >= 0f ? HalfLength : -HalfLength, 0f);
			case ConvexKind.Box:
				return new Vector3(d.X >= 0f ? A.X : -A.X, d.Y >= 0f ? A.Y : -A.Y, d.Z >= 0f ? A.Z : -A.Z);
			case ConvexKind.Triangle:
			{
				float da = Vector3.Dot(A, d);
				float db = Vector3.Dot(B, d);
				float dc = Vector3.Dot(C, d);
				if (da >= db)
				{
					return da >= dc ? A : C;
				}
				return db >= dc ? B : C;
			}
			case ConvexKind.Cylinder:
			{
				float horizontal = MathF.Sqrt(d.X * d.X + d.Z * d.Z);
				float y = d.Y >= 0f ? HalfLength : -HalfLength;
				if (horizontal < 1e-12f)
				{
					return new Vector3(0f, y, 0f);
				}
				float scale = Radius / horizontal;
				return new Vector3(d.X * scale, y, d.Z * scale);
			}
			default:
			{
				Vector3 best = Points[0];
				float bestDot = Vector3.Dot(best, d);
				for (int i = 1; i < PointCount; i++)
				{
					float dot = Vector3.Dot(Points[i], d);
					if (dot > bestDot)
					{
						bestDot = dot;
						best = Points[i];
					}
				}
				return best;
			}
		}
	}

	public static ConvexGeometry Point(float margin) => new ConvexGeometry { Kind = ConvexKind.Point, Margin = margin };
}

/// <summary>
/// Implemented by the convex shapes so queries can reduce them to their geometry.
/// </summary>
internal interface IConvexGeometrySource
{
	ConvexGeometry Geometry { get; }
}

/// <summary>
/// A convex geometry placed in the world.
/// </summary>
internal struct PosedConvex
{
	public ConvexGeometry Geometry;

	public Vector3 Position;

	public Quaternion Orientation;

	private Quaternion _inverse;

	public PosedConvex(in ConvexGeometry geometry, Vector3 position, Quaternion orientation)
	{
		Geometry = geometry;
		Position = position;
		Orientation = orientation;
		_inverse = Quaternion.Conjugate(orientation);
	}

	public float Margin => Geometry.Margin;

	public Vector3 CoreSupport(Vector3 worldDirection)
	{
		return Position + Vector3.Transform(Geometry.CoreSupport(Vector3.Transform(worldDirection, _inverse)), Orientation);
	}
}
