/*
 * Declares an audio stream that has a sample count and a generic write into a circular buffer.
 */
using Awwdio;
using Elements.Assets;
using Elements.Core;
using System;

namespace FenrefenEngine;

public interface IAudioStream : IWorldAudioDataSource, IAudioDataSource, IWorldElement, IStream, IWorker, IDestroyable
{
	int Samples { get; }

	/// <summary>
	/// S must be an unmanaged audio sample type, and state is passed by ref so any change to it
	/// reaches the caller.
	/// </summary>
	void Write<S>(ReadOnlySpan<S> samples, ref CircularBufferWriteState<S> state) where S : unmanaged, IAudioSample<S>;
}
