// Replacement for the POpusCodec library's OpusDecoder, handing the decoding on to Concentus. It
// reads the framing OpusEncoder writes (per Opus frame a 2-byte little-endian length, then the
// frame's bytes) and conceals lost audio with Opus' own loss concealment.
using System;
using System.Buffers.Binary;
using System.IO;
using Concentus;
using POpusCodec.Enums;

namespace POpusCodec;

public class OpusDecoder : IDisposable
{
	private IOpusDecoder _decoder;

	private readonly int _channels;

	private readonly int _unitSamples;

	private int _lastFrameSamples;

	public OpusDecoder(SamplingRate samplingRate, Channels channels)
	{
		_channels = (int)channels;
		_unitSamples = (int)samplingRate / 400;
		_lastFrameSamples = _unitSamples * 8;
		_decoder = OpusCodecFactory.CreateDecoder((int)samplingRate, _channels);
	}

	/// <summary>
	/// Decodes a packet of length bytes into buffer (interleaved) and returns the number of samples
	/// per channel decoded. Decoding stops where buffer is full.
	/// </summary>
	public int DecodePacketFloat(byte[] data, int length, float[] buffer)
	{
		if (_decoder == null)
			throw new ObjectDisposedException(nameof(OpusDecoder));

		int capacity = buffer.Length / _channels;
		int decoded = 0;
		int offset = 0;
		while (offset + 2 <= length && decoded < capacity)
		{
			int frameBytes = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(offset));
			offset += 2;
			if (offset + frameBytes > length)
				throw new InvalidDataException("Opus frame runs past the end of the packet");

			int samples = _decoder.Decode(data.AsSpan(offset, frameBytes), buffer.AsSpan(decoded * _channels), capacity - decoded, false);
			if (samples < 0)
				throw new InvalidDataException("Opus decoding failed: " + samples);

			_lastFrameSamples = samples;
			decoded += samples;
			offset += frameBytes;
		}
		return decoded;
	}

	/// <summary>
	/// Fills up to count floats of buffer (interleaved) with concealment audio for lost packets and
	/// returns the number of floats written, a whole number of frames.
	/// </summary>
	public int DecodePacketLostFloat(float[] buffer, int count)
	{
		if (_decoder == null)
			throw new ObjectDisposedException(nameof(OpusDecoder));

		int capacity = Math.Min(count, buffer.Length) / _channels;
		int decoded = 0;
		while (decoded < capacity)
		{
			// Concealment goes in the last frame length, or as much of it as is left in 2.5 ms steps.
			int frame = Math.Min(_lastFrameSamples, (capacity - decoded) / _unitSamples * _unitSamples);
			if (frame <= 0)
				break;

			int samples = _decoder.Decode(ReadOnlySpan<byte>.Empty, buffer.AsSpan(decoded * _channels), frame, false);
			if (samples <= 0)
				break;

			decoded += samples;
		}
		return decoded * _channels;
	}

	public void Dispose()
	{
		(_decoder as IDisposable)?.Dispose();
		_decoder = null;
	}
}
