// Stands in for the physics engine (BepuPhysics): a triangle mesh shape with a bounding volume tree
// over its triangles.
using System.Numerics;
using BepuPhysics.Trees;
using BepuUtilities.Memory;

namespace BepuPhysics.Collidables;

/// <summary>
/// Triangles in local space, scaled by Scale when placed. Queries hit triangles from both sides.
/// </summary>
public struct Mesh : IShape
{
	public const int Id = 7;

	public Buffer<Triangle> Triangles;

	public Tree Tree;

	public Vector3 Scale;

	/// <summary>
	/// Bounds of the source geometry, as the caller records them.
	/// </summary>
	public Vector3 BoundsCenter;

	public Vector3 BoundsSize;

	/// <summary>
	/// Takes ownership of the triangles and builds the tree from the pool.
	/// </summary>
	public Mesh(Buffer<Triangle> triangles, Vector3 scale, BufferPool pool)
		: this(triangles, triangles.Length, scale, pool)
	{
	}

	/// <summary>
	/// Uses only the first triangleCount triangles of the buffer.
	/// </summary>
	public Mesh(Buffer<Triangle> triangles, int triangleCount, Vector3 scale, BufferPool pool)
	{
		Triangles = triangles;
		Scale = scale;
		BoundsCenter = default;
		BoundsSize = default;
		Tree = new Tree(pool, triangleCount);
		for (int i = 0; i < triangleCount; i++)
		{
			ref Triangle triangle = ref triangles[i];
			Tree.Add(Vector3.Min(triangle.A, Vector3.Min(triangle.B, triangle.C)), Vector3.Max(triangle.A, Vector3.Max(triangle.B, triangle.C)), pool);
		}
		Tree.RefitAndRefine(pool, 0);
	}

	/// <summary>
	/// Bounds of the scaled, turned tree box; they enclose the mesh but may be looser than its
	/// triangles.
	/// </summary>
	public void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		Tree.GetRootBounds(out Vector3 localMin, out Vector3 localMax);
		Vector3 a = localMin * Scale;
		Vector3 b = localMax * Scale;
		Vector3 center = Vector3.Transform((a + b) * 0.5f, orientation);
		Vector3 extents = ShapeMath.RotatedExtents(orientation, Vector3.Abs(b - a) * 0.5f);
		min = center - extents;
		max = center + extents;
	}

	/// <summary>
	/// A triangle with the mesh scale applied.
	/// </summary>
	internal Triangle GetScaledTriangle(int index)
	{
		ref Triangle triangle = ref Triangles[index];
		return new Triangle(triangle.A * Scale, triangle.B * Scale, triangle.C * Scale);
	}

	public void Dispose(BufferPool pool)
	{
		pool.Return(ref Triangles);
		Tree.Dispose(pool);
	}
}

public struct CompoundChild
{
	public RigidPose LocalPose;

	public TypedIndex ShapeIndex;
}

/// <summary>
/// Child shapes, each stored in the simulation's Shapes and placed by its local pose.
/// </summary>
public struct Compound : IShape
{
	public const int Id = 6;

	public Buffer<CompoundChild> Children;

	/// <summary>
	/// Largest distance from a child's origin to any point of that child, filled in when the compound
	/// is added to Shapes.
	/// </summary>
	internal float ChildReach;

	public Compound(Buffer<CompoundChild> children)
	{
		Children = children;
		ChildReach = 0f;
	}

	/// <summary>
	/// Bounds of the child origins grown by the farthest reach of any child, so they enclose every
	/// child in any orientation.
	/// </summary>
	public void ComputeBounds(Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		min = new Vector3(float.MaxValue);
		max = new Vector3(float.MinValue);
		for (int i = 0; i < Children.Length; i++)
		{
			Vector3 p = Vector3.Transform(Children[i].LocalPose.Position, orientation);
			min = Vector3.Min(min, p);
			max = Vector3.Max(max, p);
		}
		min -= new Vector3(ChildReach);
		max += new Vector3(ChildReach);
	}

	public void Dispose(BufferPool pool)
	{
		pool.Return(ref Children);
	}
}
