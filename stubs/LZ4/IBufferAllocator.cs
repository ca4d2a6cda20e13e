// Replacement for the LZ4 library's IBufferAllocator: where LZ4Stream borrows its block buffers.
namespace LZ4;

/// <summary>
/// Lends the buffers an LZ4Stream works in. GetBuffer may hand out a buffer larger than asked;
/// every buffer taken is given back through ReturnBuffer when the stream is done with it.
/// </summary>
public interface IBufferAllocator
{
	byte[] GetBuffer(int minSize);

	void ReturnBuffer(byte[] buffer);
}
