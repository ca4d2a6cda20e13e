// Stands in for the physics engine (BepuPhysics): the store of shapes bodies and statics refer to
// by TypedIndex.
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
using BepuUtilities.Memory;

namespace BepuPhysics.Collidables;

/// <summary>
/// One array per shape type; a TypedIndex names the type and the slot. Freed slots are reused.
/// </summary>
public class Shapes
{
	private abstract class Batch
	{
		public abstract void Remove(int index);

		public abstract void RemoveAndDispose(int index, BufferPool pool);
	}

	private sealed class Batch<T> : Batch where T : unmanaged, IShape
	{
		public T[] Items = new T[16];

		public bool[] Occupied = new bool[16];

		public readonly Stack<int> Free = new Stack<int>();

		public int HighWater;

		public int Add(in T shape)
		{
			int index;
			if (Free.Count > 0)
			{
				index = Free.Pop();
			}
			else
			{
				index = HighWater++;
				if (index == Items.Length)
				{
					Array.Resize(ref Items, index * 2);
					Array.Resize(ref Occupied, index * 2);
				}
			}
			Items[index] = shape;
			Occupied[index] = true;
			return index;
		}

		public ref T Get(int index)
		{
			// A freed slot or an index past the used range throws ArgumentException in this stub,
			// while BepuPhysics checks this only with debug assertions.
			if ((uint)index >= (uint)HighWater || !Occupied[index])
			{
				throw new ArgumentException($"No {typeof(T).Name} is stored at index {index}.");
			}
			return ref Items[index];
		}

		public override void Remove(int index)
		{
			Get(index);
			Occupied[index] = false;
			Items[index] = default;
			Free.Push(index);
		}

		public override void RemoveAndDispose(int index, BufferPool pool)
		{
			ref T item = ref Get(index);
			if (typeof(T) == typeof(ConvexHull))
			{
				Unsafe.As<T, ConvexHull>(ref item).Dispose(pool);
			}
			else if (typeof(T) == typeof(Mesh))
			{
				Unsafe.As<T, Mesh>(ref item).Dispose(pool);
			}
			else if (typeof(T) == typeof(Compound))
			{
				Unsafe.As<T, Compound>(ref item).Dispose(pool);
			}
			Remove(index);
		}
	}

	private static class TypeId<T>
	{
		public static readonly int Value = Of(typeof(T));
	}

	private static int Of(Type type)
	{
		if (type == typeof(Sphere)) return Sphere.Id;
		if (type == typeof(Capsule)) return Capsule.Id;
		if (type == typeof(Box)) return Box.Id;
		if (type == typeof(Triangle)) return Triangle.Id;
		if (type == typeof(Cylinder)) return Cylinder.Id;
		if (type == typeof(ConvexHull)) return ConvexHull.Id;
		if (type == typeof(Compound)) return Compound.Id;
		if (type == typeof(Mesh)) return Mesh.Id;
		return -1;
	}

	private readonly Batch[] _batches = new Batch[8];

	private Batch<T> GetBatch<T>(bool create) where T : unmanaged, IShape
	{
		int id = TypeId<T>.Value;
		// This stub accepts only the eight shape types listed in Of and throws
		// NotSupportedException for any other IShape. BepuPhysics itself also stores custom shape
		// types, each under its own type id.
		if (id < 0)
		{
			throw new NotSupportedException($"{typeof(T).Name} is not a shape type the simulation knows.");
		}
		if (_batches[id] == null && create)
		{
			_batches[id] = new Batch<T>();
		}
		return (Batch<T>)_batches[id] ?? throw new ArgumentException($"No {typeof(T).Name} shapes have been added.");
	}

	public TypedIndex Add<TShape>(in TShape shape) where TShape : unmanaged, IShape
	{
		Batch<TShape> batch = GetBatch<TShape>(create: true);
		int index = batch.Add(shape);
		if (typeof(TShape) == typeof(Compound))
		{
			// Compound bounds need the farthest reach of its children, which only the store can
			// look up.
			ref Compound compound = ref Unsafe.As<TShape, Compound>(ref batch.Items[index]);
			float reach = 0f;
			for (int i = 0; i < compound.Children.Length; i++)
			{
				ComputeBounds(compound.Children[i].ShapeIndex, compound.Children[i].LocalPose.Orientation, out Vector3 min, out Vector3 max);
				reach = MathF.Max(reach, Vector3.Max(Vector3.Abs(min), Vector3.Abs(max)).Length());
			}
			compound.ChildReach = reach;
		}
		return new TypedIndex(TypeId<TShape>.Value, index);
	}

	public ref TShape GetShape<TShape>(int shapeIndex) where TShape : unmanaged, IShape
	{
		return ref GetBatch<TShape>(create: false).Get(shapeIndex);
	}

	/// <summary>
	/// Frees the slot; memory the shape holds stays with the caller.
	/// </summary>
	public void Remove(TypedIndex shapeIndex)
	{
		GetBatch(shapeIndex).Remove(shapeIndex.Index);
	}

	/// <summary>
	/// Frees the slot and returns the shape's own buffers (hull points, mesh triangles and tree,
	/// compound children) to the pool. Compound children stay in the store.
	/// </summary>
	public void RemoveAndDispose(TypedIndex shapeIndex, BufferPool pool)
	{
		GetBatch(shapeIndex).RemoveAndDispose(shapeIndex.Index, pool);
	}

	private Batch GetBatch(TypedIndex shapeIndex)
	{
		if (!shapeIndex.Exists || shapeIndex.Type >= _batches.Length || _batches[shapeIndex.Type] == null)
		{
			throw new ArgumentException($"No shape is stored under {shapeIndex}.");
		}
		return _batches[shapeIndex.Type];
	}

	internal bool TryGetConvex(TypedIndex shapeIndex, out ConvexGeometry geometry)
	{
		switch (shapeIndex.Type)
		{
			case Sphere.Id:
				geometry = ((IConvexGeometrySource)GetShape<Sphere>(shapeIndex.Index)).Geometry;
				return true;
			case Capsule.Id:
				geometry = ((IConvexGeometrySource)GetShape<Capsule>(shapeIndex.Index)).Geometry;
				return true;
			case Box.Id:
				geometry = ((IConvexGeometrySource)GetShape<Box>(shapeIndex.Index)).Geometry;
				return true;
			case Triangle.Id:
				geometry = ((IConvexGeometrySource)GetShape<Triangle>(shapeIndex.Index)).Geometry;
				return true;
			case Cylinder.Id:
				geometry = ((IConvexGeometrySource)GetShape<Cylinder>(shapeIndex.Index)).Geometry;
				return true;
			case ConvexHull.Id:
				geometry = ((IConvexGeometrySource)GetShape<ConvexHull>(shapeIndex.Index)).Geometry;
				return true;
			default:
				geometry = default;
				return false;
		}
	}

	/// <summary>
	/// Bounds of the stored shape turned by the orientation, relative to its origin.
	/// </summary>
	internal void ComputeBounds(TypedIndex shapeIndex, Quaternion orientation, out Vector3 min, out Vector3 max)
	{
		switch (shapeIndex.Type)
		{
			case Sphere.Id:
				GetShape<Sphere>(shapeIndex.Index).ComputeBounds(orientation, out min, out max);
				break;
			case Capsule.Id:
				GetShape<Capsule>(shapeIndex.Index).ComputeBounds(orientation, out min, out max);
				break;
			case Box.Id:
				GetShape<Box>(shapeIndex.Index).ComputeBounds(orientation, out min, out max);
				break;
			case Triangle.Id:
				GetShape<Triangle>(shapeIndex.Index).ComputeBounds(orientation, out min, out max);
				break;
			case Cylinder.Id:
				GetShape<Cylinder>(shapeIndex.Index).ComputeBounds(orientation, out min, out max);
				break;
			case ConvexHull.Id:
				GetShape<ConvexHull>(shapeIndex.Index).ComputeBounds(orientation, out min, out max);
				break;
			case Compound.Id:
				GetShape<Compound>(shapeIndex.Index).ComputeBounds(orientation, out min, out max);
				break;
			case Mesh.Id:
				GetShape<Mesh>(shapeIndex.Index).ComputeBounds(orientation, out min, out max);
				break;
			default:
				throw new ArgumentException($"No shape is stored under {shapeIndex}.");
		}
	}
}
