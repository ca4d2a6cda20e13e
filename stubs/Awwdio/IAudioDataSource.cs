// Replacement for Awwdio's IAudioDataSource: anything the simulator can pull audio from (clips,
// streams, listeners, generators), as the engine's sources implement it.
using System;
using Elements.Assets;

namespace Awwdio;

public interface IAudioDataSource
{
	/// <summary>
	/// An inactive source is not read; its outputs are silent.
	/// </summary>
	bool IsActive { get; }

	int ChannelCount { get; }

	/// <summary>
	/// Fills the whole buffer with the source's next samples (silence where it has none).
	/// </summary>
	void Read<S>(Span<S> buffer, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>;
}
