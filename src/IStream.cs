using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A user's data stream, as the sync code finds it by its RefID.
/// </summary>
public interface IStream : IWorldElement, IWorker
{
	User User { get; }

	bool Active { get; set; }

	ushort GroupIndex { get; }

	bool HasValidData { get; }

	void Decode(BitBinaryReaderX reader, StreamMessage message);

	void AsyncDecodeAndDispose(BitBinaryReaderX reader, StreamMessage message);
}
