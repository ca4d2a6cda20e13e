// Replacement for Elements.Assets' IBackingBufferAllocator: hands out the memory bitmaps are created in (the engine's render system gives shared memory).
namespace Elements.Assets
{
	/// <summary>
	/// Gives bitmaps the memory their pixels are stored in. Without an allocator a bitmap uses
	/// managed memory.
	/// </summary>
	public interface IBackingBufferAllocator
	{
		/// <summary>Allocates a block of at least <paramref name="sizeBytes"/> bytes.</summary>
		IBackingMemoryBuffer AllocateBuffer(int sizeBytes);
	}
}
