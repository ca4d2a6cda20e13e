using System;
using System.Runtime.InteropServices;
using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A block of shared memory claimed from a block manager, from byte BlockBytesStart on for
/// BlockBytesSize bytes. Disposing it frees the block; it is freed once.
/// </summary>
public abstract class SharedMemoryBlockLease : IBackingMemoryBuffer
{
	private bool freed;

	public SharedMemoryBlockManager Manager { get; private set; }

	public int BlockBytesStart { get; private set; }

	public int BlockBytesSize { get; private set; }

	public int BlockBytesEnd => BlockBytesStart + BlockBytesSize;

	public int SizeBytes => BlockBytesSize;

	/// <summary>
	/// What the block was claimed for.
	/// </summary>
	public object Owner { get; private set; }

	public Span<byte> RawData => Manager.RawData.Slice(BlockBytesStart, BlockBytesSize);

	protected SharedMemoryBlockLease(SharedMemoryBlockManager manager, int start, int size, object owner)
	{
		Manager = manager;
		BlockBytesStart = start;
		BlockBytesSize = size;
		Owner = owner;
	}

	public void Dispose()
	{
		lock (this)
		{
			if (freed)
			{
				return;
			}
			freed = true;
		}
		Manager.FreeBlock(this);
	}
}

/// <summary>
/// A shared memory block holding items of T, which the renderer finds by its descriptor.
/// </summary>
public class SharedMemoryBlockLease<T> : SharedMemoryBlockLease, ISharedMemoryBlock<T> where T : unmanaged
{
	public Span<T> Data => MemoryMarshal.Cast<byte, T>(RawData);

	public int Count => Data.Length;

	public SharedMemoryBufferDescriptor<T> Descriptor => new SharedMemoryBufferDescriptor<T>(Manager.Id, Manager.Capacity, BlockBytesStart, BlockBytesSize);

	public SharedMemoryBlockLease(SharedMemoryBlockManager manager, int start, int size, object owner)
		: base(manager, start, size, owner)
	{
	}
}
