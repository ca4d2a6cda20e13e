// Stands in for the physics engine's utility library (BepuUtilities): a pool of unmanaged memory
// handing out power-of-two slots carved from larger native blocks.
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.InteropServices;

namespace BepuUtilities.Memory;

/// <summary>
/// Hands out memory in power-of-two size classes. Each class carves slots out of native blocks of at
/// least the minimum block size; returned slots are reused by later takes of the same class. Takes
/// and returns are locked, so a background tree refine and the step may share a pool.
/// </summary>
public unsafe class BufferPool
{
	private const int ClassCount = 31;

	private readonly int _minimumBlockSize;

	private readonly Stack<IntPtr>[] _freeSlots = new Stack<IntPtr>[ClassCount];

	private readonly List<IntPtr> _blocks = new List<IntPtr>();

	public BufferPool(int minimumBlockAllocationSize = 131072, int expectedPooledResourceCount = 16)
	{
		_minimumBlockSize = Math.Max(16, minimumBlockAllocationSize);
		for (int i = 0; i < ClassCount; i++)
		{
			_freeSlots[i] = new Stack<IntPtr>(expectedPooledResourceCount);
		}
	}

	/// <summary>
	/// Takes a buffer of count elements; the memory is not cleared.
	/// </summary>
	public void Take<T>(int count, out Buffer<T> buffer) where T : unmanaged
	{
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(nameof(count));
		}
		long bytes = Math.Max(16L, (long)Math.Max(count, 1) * sizeof(T));
		int sizeClass = BitOperations.Log2(BitOperations.RoundUpToPowerOf2((ulong)bytes));
		if (sizeClass >= ClassCount)
		{
			throw new OutOfMemoryException($"A buffer of {count} elements is larger than the pool can hand out.");
		}
		lock (_blocks)
		{
			Take(count, sizeClass, out buffer);
		}
	}

	private void Take<T>(int count, int sizeClass, out Buffer<T> buffer) where T : unmanaged
	{
		Stack<IntPtr> free = _freeSlots[sizeClass];
		if (free.Count == 0)
		{
			long slotSize = 1L << sizeClass;
			long blockSize = Math.Max(slotSize, _minimumBlockSize);
			IntPtr block = (IntPtr)NativeMemory.AlignedAlloc((nuint)blockSize, 16);
			_blocks.Add(block);
			for (long offset = blockSize - slotSize; offset >= 0; offset -= slotSize)
			{
				free.Push(block + (nint)offset);
			}
		}
		buffer = new Buffer<T>((void*)free.Pop(), count, sizeClass);
	}

	/// <summary>
	/// Gives the memory back to its size class and resets the buffer to unallocated. Returning an
	/// unallocated buffer does nothing.
	/// </summary>
	public void Return<T>(ref Buffer<T> buffer) where T : unmanaged
	{
		if (buffer.Allocated)
		{
			if (buffer.Id < 0)
			{
				throw new InvalidOperationException("The buffer was not taken from a pool.");
			}
			lock (_blocks)
			{
				_freeSlots[buffer.Id].Push((IntPtr)buffer.Memory);
			}
		}
		buffer = default;
	}

	/// <summary>
	/// Replaces the buffer with one of targetSize elements, keeping the first copyCount.
	/// </summary>
	public void ResizeToAtLeast<T>(ref Buffer<T> buffer, int targetSize, int copyCount) where T : unmanaged
	{
		Take<T>(targetSize, out var newBuffer);
		if (buffer.Allocated)
		{
			buffer.CopyTo(0, newBuffer, 0, Math.Min(copyCount, Math.Min(buffer.Length, newBuffer.Length)));
			Return(ref buffer);
		}
		buffer = newBuffer;
	}

	/// <summary>
	/// Frees every block. Buffers still held from this pool become invalid.
	/// </summary>
	public void Clear()
	{
		lock (_blocks)
		{
			ClearLocked();
		}
	}

	private void ClearLocked()
	{
		foreach (IntPtr block in _blocks)
		{
			NativeMemory.AlignedFree((void*)block);
		}
		_blocks.Clear();
		for (int i = 0; i < ClassCount; i++)
		{
			_freeSlots[i].Clear();
		}
	}
}
