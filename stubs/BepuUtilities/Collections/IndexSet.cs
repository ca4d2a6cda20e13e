// Stands in for the physics engine's utility library (BepuUtilities): a bit set of integer indices
// over pool memory.
using System;
using BepuUtilities.Memory;

namespace BepuUtilities.Collections;

/// <summary>
/// One bit per index, stored in pool memory. Indices beyond the allocated range read as absent.
/// </summary>
public struct IndexSet
{
	public Buffer<ulong> Flags;

	public IndexSet(BufferPool pool, int initialCapacity)
	{
		Flags = default;
		EnsureCapacity(initialCapacity, pool);
	}

	private static int WordCount(int indexCapacity) => (Math.Max(indexCapacity, 1) + 63) >> 6;

	/// <summary>
	/// Grows the set so every index below indexCapacity can be stored; new bits start cleared.
	/// </summary>
	public void EnsureCapacity(int indexCapacity, BufferPool pool)
	{
		int words = WordCount(indexCapacity);
		if (!Flags.Allocated)
		{
			pool.Take(words, out Flags);
			Flags.Clear(0, Flags.Length);
		}
		else if (Flags.Length < words)
		{
			int oldLength = Flags.Length;
			pool.ResizeToAtLeast(ref Flags, Math.Max(words, oldLength * 2), oldLength);
			Flags.Clear(oldLength, Flags.Length - oldLength);
		}
	}

	public bool Contains(int index)
	{
		int word = index >> 6;
		return index >= 0 && word < Flags.Length && (Flags[word] & (1UL << (index & 63))) != 0;
	}

	/// <summary>
	/// Sets the bit without growing; the caller has ensured capacity.
	/// </summary>
	public void AddUnsafely(int index)
	{
		Flags[index >> 6] |= 1UL << (index & 63);
	}

	public void Add(int index, BufferPool pool)
	{
		EnsureCapacity(index + 1, pool);
		AddUnsafely(index);
	}

	public void Remove(int index)
	{
		int word = index >> 6;
		if (index >= 0 && word < Flags.Length)
		{
			Flags[word] &= ~(1UL << (index & 63));
		}
	}

	public void Dispose(BufferPool pool)
	{
		pool.Return(ref Flags);
	}
}
