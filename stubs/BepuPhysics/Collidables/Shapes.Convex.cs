// Stands in for the physics engine (BepuPhysics): the primitive convex shapes colliders add.
using System;
using System.Numerics;
using BepuUtilities;

namespace BepuPhysics.Collidables;

public interface IShape
{
	/// <summary>
	/// Bounds of the shape turned by the orientation, relative to the shape's origin.
	/// </summary>
	void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max);
}

public interface IConvexShape : IShape
{
	void ComputeInertia(float mass, out BodyInertia inertia);
}

internal static class ShapeMath
{
	/// <summary>
	/// Inertia of a body whose principal moments lie on the local axes.
	/// </summary>
	public static void DiagonalInertia(float mass, float ixx, float iyy, float izz, out BodyInertia inertia)
	{
		inertia = default;
		inertia.InverseMass = 1f / mass;
		inertia.InverseInertiaTensor.XX = 1f / ixx;
		inertia.InverseInertiaTensor.YY = 1f / iyy;
		inertia.InverseInertiaTensor.ZZ = 1f / izz;
	}

	/// <summary>
	/// Inertia tensor m * (trace(C) I - C) from a mass-normalized second moment C, inverted.
	/// </summary>
	public static void InertiaFromCovariance(float mass, in Symmetric3x3 covariance, out BodyInertia inertia)
	{
		float trace = covariance.XX + covariance.YY + covariance.ZZ;
		Symmetric3x3 tensor;
		tensor.XX = mass * (trace - covariance.XX);
		tensor.YY = mass * (trace - covariance.YY);
		tensor.ZZ = mass * (trace - covariance.ZZ);
		tensor.YX = -mass * covariance.YX;
		tensor.ZX = -mass * covariance.ZX;
		tensor.ZY = -mass * covariance.ZY;
		inertia = default;
		inertia.InverseMass = 1f / mass;
		Symmetric3x3.Invert(tensor, out inertia.InverseInertiaTensor);
	}

	public static void AddOuterProduct(ref Symmetric3x3 m, Vector3 v, float scale)
	{
		m.XX += v.X * v.X * scale;
		m.YX += v.Y * v.X * scale;
		m.YY += v.Y * v.Y * scale;
		m.ZX += v.Z * v.X * scale;
		m.ZY += v.Z * v.Y * scale;
		m.ZZ += v.Z * v.Z * scale;
	}

	/// <summary>
	/// Half extents of a box with the given half extents after rotation.
	/// </summary>
	public static Vector3 RotatedExtents(Quaternion orientation, Vector3 halfExtents)
	{
		Vector3 x = Vector3.Abs(Vector3.Transform(new Vector3(halfExtents.X, 0f, 0f), orientation));
		Vector3 y = Vector3.Abs(Vector3.Transform(new Vector3(0f, halfExtents.Y, 0f), orientation));
		Vector3 z = Vector3.Abs(Vector3.Transform(new Vector3(0f, 0f, halfExtents.Z), orientation));
		return x + y + z;
	}
}

public struct Sphere : IConvexShape, IConvexGeometrySource
{
	public const int Id = 0;

	public float Radius;

	public Sphere(float radius)
	{
		Radius = radius;
	}

	public void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		max = new Vector3(Radius);
		min = -max;
	}

	public void ComputeInertia(float mass, out BodyInertia inertia)
	{
		float i = 0.4f * mass * Radius * Radius;
		ShapeMath.DiagonalInertia(mass, i, i, i, out inertia);
	}

	ConvexGeometry IConvexGeometrySource.Geometry => ConvexGeometry.Point(Radius);
}

/// <summary>
/// A segment along local Y of the given length, rounded by the radius.
/// </summary>
public struct Capsule : IConvexShape, IConvexGeometrySource
{
	public const int Id = 1;

	public float Radius;

	public float HalfLength;

	public Capsule(float radius, float length)
	{
		Radius = radius;
		HalfLength = length * 0.5f;
	}

	public float Length => HalfLength * 2f;

	public void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		Vector3 axis = Vector3.Abs(Vector3.Transform(new Vector3(0f, HalfLength, 0f), orientation));
		max = axis + new Vector3(Radius);
		min = -max;
	}

	public void ComputeInertia(float mass, out BodyInertia inertia)
	{
		float r2 = Radius * Radius;
		float cylinderVolume = MathF.PI * r2 * Length;
		float sphereVolume = 4f / 3f * MathF.PI * r2 * Radius;
		float total = cylinderVolume + sphereVolume;
		float cylinderMass = mass * cylinderVolume / total;
		float capsMass = mass - cylinderMass;
		// The two hemispherical caps sit beyond the cylinder's ends, so they are moved out by the
		// half length and their centroid offset of 3/8 of the radius.
		float iyy = cylinderMass * r2 * 0.5f + capsMass * 0.4f * r2;
		float ixx = cylinderMass * (Length * Length / 12f + r2 * 0.25f) + capsMass * (0.4f * r2 + HalfLength * HalfLength + 0.75f * HalfLength * Radius);
		ShapeMath.DiagonalInertia(mass, ixx, iyy, ixx, out inertia);
	}

	ConvexGeometry IConvexGeometrySource.Geometry => new ConvexGeometry { Kind = ConvexKind.Segment, HalfLength = HalfLength, Margin = Radius };
}

public struct Box : IConvexShape, IConvexGeometrySource
{
	public const int Id = 2;

	public float HalfWidth;

	public float HalfHeight;

	public float HalfLength;

	public Box(float width, float height, float length)
	{
		HalfWidth = width * 0.5f;
		HalfHeight = height * 0.5f;
		HalfLength = length * 0.5f;
	}

	public float Width => HalfWidth * 2f;

	public float Height => HalfHeight * 2f;

	public float Length => HalfLength * 2f;

	public void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		max = ShapeMath.RotatedExtents(orientation, new Vector3(HalfWidth, HalfHeight, HalfLength));
		min = -max;
	}

	public void ComputeInertia(float mass, out BodyInertia inertia)
	{
		float w2 = Width * Width;
		float h2 = Height * Height;
		float l2 = Length * Length;
		ShapeMath.DiagonalInertia(mass, mass * (h2 + l2) / 12f, mass * (w2 + l2) / 12f, mass * (w2 + h2) / 12f, out inertia);
	}

	ConvexGeometry IConvexGeometrySource.Geometry => new ConvexGeometry { Kind = ConvexKind.Box, A = new Vector3(HalfWidth, HalfHeight, HalfLength) };
}

/// <summary>
/// A cylinder along local Y.
/// </summary>
public struct Cylinder : IConvexShape, IConvexGeometrySource
{
	public const int Id = 4;

	public float Radius;

	public float HalfLength;

	public Cylinder(float radius, float length)
	{
		Radius = radius;
		HalfLength = length * 0.5f;
	}

	public float Length => HalfLength * 2f;

	public void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		Vector3 direction = Vector3.Transform(Vector3.UnitY, orientation);
		Vector3 axis = Vector3.Abs(direction * HalfLength);
		// The rim's reach along each world axis is the radius times the sine of the angle between
		// that axis and the cylinder's axis.
		Vector3 rim = new Vector3(MathF.Sqrt(MathF.Max(0f, 1f - direction.X * direction.X)), MathF.Sqrt(MathF.Max(0f, 1f - direction.Y * direction.Y)), MathF.Sqrt(MathF.Max(0f, 1f - direction.Z * direction.Z))) * Radius;
		max = axis + rim;
		min = -max;
	}

	public void ComputeInertia(float mass, out BodyInertia inertia)
	{
		float r2 = Radius * Radius;
		float side = mass * (3f * r2 + Length * Length) / 12f;
		ShapeMath.DiagonalInertia(mass, side, mass * r2 * 0.5f, side, out inertia);
	}

	ConvexGeometry IConvexGeometrySource.Geometry => new ConvexGeometry { Kind = ConvexKind.Cylinder, Radius = Radius, HalfLength = HalfLength };
}

/// <summary>
/// A flat triangle with vertices in the shape's local space. Queries hit it from both sides.
/// </summary>
public struct Triangle : IConvexShape, IConvexGeometrySource
{
	public const int Id = 3;

	public Vector3 A;

	public Vector3 B;

	public Vector3 C;

	public Triangle(Vector3 a, Vector3 b, Vector3 c)
	{
		A = a;
		B = b;
		C = c;
	}

	public void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		Vector3 a = Vector3.Transform(A, orientation);
		Vector3 b = Vector3.Transform(B, orientation);
		Vector3 c = Vector3.Transform(C, orientation);
		min = Vector3.Min(a, Vector3.Min(b, c));
		max = Vector3.Max(a, Vector3.Max(b, c));
	}

	/// <summary>
	/// Inertia of a thin plate of uniform density, about the shape's origin.
	/// </summary>
	public void ComputeInertia(float mass, out BodyInertia inertia)
	{
		// Second moment of a uniform triangle: (a a^T + b b^T + c c^T + s s^T) / 12 with s = a + b + c.
		Symmetric3x3 covariance = default;
		ShapeMath.AddOuterProduct(ref covariance, A, 1f / 12f);
		ShapeMath.AddOuterProduct(ref covariance, B, 1f / 12f);
		ShapeMath.AddOuterProduct(ref covariance, C, 1f / 12f);
		ShapeMath.AddOuterProduct(ref covariance, A + B + C, 1f / 12f);
		ShapeMath.InertiaFromCovariance(mass, covariance, out inertia);
	}

	ConvexGeometry IConvexGeometrySource.Geometry => new ConvexGeometry { Kind = ConvexKind.Triangle, A = A, B = B, C = C };
}
