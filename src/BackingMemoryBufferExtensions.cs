using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine;

public static class BackingMemoryBufferExtensions
{
	extension(IBackingMemoryBuffer buffer)
	{
		/// <summary>
		/// Where the renderer finds the buffer: set only for buffers in shared memory.
		/// </summary>
		public SharedMemoryBufferDescriptor<byte> Descriptor => buffer is SharedMemoryBlockLease<byte> lease ? lease.Descriptor : default;
	}
}
