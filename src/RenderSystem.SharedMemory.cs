using System.Collections.Generic;
using Elements.Assets;

namespace FenrefenEngine;

/// <summary>
/// The shared memory the engine hands data to the renderer in. Blocks of a frame's update are
/// freed when the frame is finished; other blocks belong to whoever claimed them.
/// </summary>
public partial class RenderSystem : IBackingBufferAllocator
{
	private readonly List<SharedMemoryBlockLease> frameBlocks = new List<SharedMemoryBlockLease>();

	public SharedMemoryManager SharedMemory { get; private set; }

	partial void InitializeSharedMemory()
	{
		SharedMemory = new SharedMemoryManager(Engine.SharedMemoryPrefix, null);
	}

	/// <summary>
	/// Claims a block of count items in shared memory; none for zero items. A block of header
	/// content carries data of this frame's update and is freed when the frame is finished.
	/// </summary>
	public SharedMemoryBlockLease<T> AllocateBlock<T>(int count, bool headerContent, object owner) where T : unmanaged
	{
		SharedMemoryBlockLease<T> block = SharedMemory.ClaimBlock<T>(count, owner);
		if (headerContent && block != null)
		{
			lock (frameBlocks)
			{
				frameBlocks.Add(block);
			}
		}
		return block;
	}

	/// <summary>
	/// A buffer in shared memory for asset data (bitmaps), which the renderer reads in place.
	/// </summary>
	public IBackingMemoryBuffer AllocateBuffer(int sizeBytes)
	{
		return AllocateBlock<byte>(sizeBytes, headerContent: false, null);
	}

	partial void FinishFrameSharedMemory()
	{
		lock (frameBlocks)
		{
			foreach (SharedMemoryBlockLease block in frameBlocks)
			{
				block.Dispose();
			}
			frameBlocks.Clear();
		}
		SharedMemory.Update();
	}
}
