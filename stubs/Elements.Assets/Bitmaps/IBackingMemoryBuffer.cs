// Replacement for Elements.Assets' IBackingMemoryBuffer: the memory a bitmap's pixels live in (managed, or a shared-memory block of the engine).
using System;

namespace Elements.Assets
{
	/// <summary>
	/// A block of bytes that holds the data of a bitmap. Disposing it releases the block.
	/// </summary>
	public interface IBackingMemoryBuffer : IDisposable
	{
		/// <summary>The bytes of the block.</summary>
		Span<byte> RawData { get; }

		/// <summary>The size of the block in bytes.</summary>
		int SizeBytes { get; }
	}
}
