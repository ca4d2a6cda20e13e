// Stands in for the physics engine's utility library (BepuUtilities): a typed span of unmanaged
// memory taken from a BufferPool.
using System;
using System.Runtime.CompilerServices;

namespace BepuUtilities.Memory;

/// <summary>
/// A typed view of pool memory. It is a plain pointer and a length, so it stays unmanaged and can sit
/// inside the shape structs the simulation stores.
/// </summary>
public unsafe struct Buffer<T> where T : unmanaged
{
	public T* Memory;

	internal int length;

	/// <summary>
	/// Size class the memory came from, or -1 when it was not taken from a pool.
	/// </summary>
	internal int Id;

	public Buffer(void* memory, int length, int id = -1)
	{
		Memory = (T*)memory;
		this.length = length;
		Id = id;
	}

	public int Length => length;

	public bool Allocated => Memory != null;

	public ref T this[int index]
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		get
		{
			if ((uint)index >= (uint)length)
			{
				throw new IndexOutOfRangeException($"Index {index} is outside a buffer of length {length}.");
			}
			return ref Memory[index];
		}
	}

	public void Clear(int start, int count) => new Span<T>(Memory + start, count).Clear();

	public void CopyTo(int sourceStart, Buffer<T> target, int targetStart, int count)
	{
		new Span<T>(Memory + sourceStart, count).CopyTo(new Span<T>(target.Memory + targetStart, count));
	}
}
