/*
 * Exposes a light count and the raw light data as bytes in a shared memory lease.
 */
namespace FenrefenEngine;

public interface ILightsBufferSource
{
	int LightsCount { get; }

	SharedMemoryBlockLease<byte> RawData { get;  }
}
