// Replacement for Elements.Assets' managed backing buffer: bitmap memory in a plain byte array.
using System;

namespace Elements.Assets
{
	/// <summary>
	/// Bitmap memory held in a managed array.
	/// </summary>
	public sealed class ManagedMemoryBuffer : IBackingMemoryBuffer
	{
		private byte[] _data;

		public ManagedMemoryBuffer(int sizeBytes)
		{
			_data = new byte[sizeBytes];
		}

		public ManagedMemoryBuffer(byte[] data)
		{
			_data = data;
		}

		public byte[] Data => _data ?? throw new ObjectDisposedException(nameof(ManagedMemoryBuffer));

		public Span<byte> RawData => Data;

		public int SizeBytes => Data.Length;

		public void Dispose()
		{
			_data = null;
		}

		/// <summary>
		/// A block from the allocator when one is given, else managed memory.
		/// </summary>
		public static IBackingMemoryBuffer Allocate(int sizeBytes, IBackingBufferAllocator allocator)
		{
			return allocator?.AllocateBuffer(sizeBytes) ?? new ManagedMemoryBuffer(sizeBytes);
		}
	}
}
