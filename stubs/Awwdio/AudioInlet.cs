// Replacement for Awwdio's AudioInlet: the point where a listener's effect chain takes its input.
// Audio that takes effects is gathered into the inlet's buffer, which the listener's DSP mixers
// then process in place; a space's listeners share it, one after another within a frame.
using System;

namespace Awwdio;

public class AudioInlet
{
	private float[] _buffer = Array.Empty<float>();

	internal AudioInlet()
	{
	}

	/// <summary>
	/// The interleaved stereo buffer for one frame of the given size.
	/// </summary>
	internal Span<float> GetBuffer(int frameSize)
	{
		if (_buffer.Length != frameSize * 2)
			_buffer = new float[frameSize * 2];
		return _buffer;
	}
}
