// Stands in for CSCore's IWaveSource and ISampleSource (Windows audio library): the pull
// interfaces a WASAPI output reads bytes or float samples from.
using System;

namespace CSCore;

public interface IAudioSource : IDisposable
{
	bool CanSeek { get; }

	WaveFormat WaveFormat { get; }

	long Position { get; set; }

	long Length { get; }
}

public interface IWaveSource : IAudioSource
{
	/// <summary>
	/// Fills count bytes from offset and returns the number of bytes written.
	/// </summary>
	int Read(byte[] buffer, int offset, int count);
}

public interface ISampleSource : IAudioSource
{
	/// <summary>
	/// Fills count floats from offset and returns the number of floats written.
	/// </summary>
	int Read(float[] buffer, int offset, int count);
}
