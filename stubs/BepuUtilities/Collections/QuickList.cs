// Stands in for the physics engine's utility library (BepuUtilities): a growable list over pool
// memory.
using System;
using System.Collections.Generic;
using BepuUtilities.Memory;

namespace BepuUtilities.Collections;

/// <summary>
/// A list whose storage comes from a BufferPool. A default list is unallocated; EnsureCapacity or Add
/// takes memory, Dispose gives it back.
/// </summary>
public struct QuickList<T> where T : unmanaged
{
	public Buffer<T> Span;

	public int Count;

	public QuickList(int initialCapacity, BufferPool pool)
	{
		pool.Take(initialCapacity, out Span);
		Count = 0;
	}

	public ref T this[int index] => ref Span[index];

	public void EnsureCapacity(int count, BufferPool pool)
	{
		if (!Span.Allocated)
		{
			pool.Take(count, out Span);
		}
		else if (Span.Length < count)
		{
			// Doubling keeps repeated single appends from resizing every time.
			pool.ResizeToAtLeast(ref Span, Math.Max(count, Span.Length * 2), Count);
		}
	}

	/// <summary>
	/// Appends a slot without checking capacity and returns it for the caller to fill.
	/// </summary>
	public ref T AllocateUnsafely()
	{
		return ref Span[Count++];
	}

	public void Add(ref T element, BufferPool pool)
	{
		EnsureCapacity(Count + 1, pool);
		Span[Count++] = element;
	}

	/// <summary>
	/// Removes the first element equal to the given one by moving the last element into its place.
	/// Returns false when no element matches.
	/// </summary>
	public bool FastRemove(T element)
	{
		EqualityComparer<T> comparer = EqualityComparer<T>.Default;
		for (int i = 0; i < Count; i++)
		{
			if (comparer.Equals(Span[i], element))
			{
				FastRemoveAt(i);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Moves the last element into the removed slot, so the order of the rest is not kept.
	/// </summary>
	public void FastRemoveAt(int index)
	{
		Count--;
		if (index < Count)
		{
			Span[index] = Span[Count];
		}
	}

	public void Clear()
	{
		Count = 0;
	}

	public void Dispose(BufferPool pool)
	{
		pool.Return(ref Span);
		Count = 0;
	}
}
