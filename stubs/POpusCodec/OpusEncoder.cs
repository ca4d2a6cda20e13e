// Replacement for the POpusCodec library's OpusEncoder, handing the coding on to Concentus.
// Opus frames last at most 60 ms and only 2.5, 5, 10, 20, 40 or 60 ms, while callers hand over any
// multiple of a frame; so one call's samples are cut into such frames, and the packet it returns is
// this file's own framing: per frame a 2-byte little-endian length, then that frame's Opus bytes.
// OpusDecoder reads the same framing.
using System;
using System.Buffers.Binary;
using Concentus;
using Concentus.Enums;
using POpusCodec.Enums;

namespace POpusCodec;

public class OpusEncoder : IDisposable
{
	/// <summary>
	/// Opus frame lengths in 2.5 ms units, longest first.
	/// </summary>
	internal static readonly int[] FrameUnits = { 24, 16, 8, 4, 2, 1 };

	private IOpusEncoder _encoder;

	private readonly int _channels;

	private readonly int _unitSamples;

	private float[] _padBuffer;

	public Delay EncoderDelay { get; set; } = Delay._20MS;

	public SignalHint SignalHint
	{
		get => (SignalHint)(int)_encoder.SignalType;
		set => _encoder.SignalType = (OpusSignal)(int)value;
	}

	public Complexity Complexity
	{
		get => (Complexity)_encoder.Complexity;
		set => _encoder.Complexity = (int)value;
	}

	public OpusEncoder(SamplingRate samplingRate, Channels channels, int bitrate, OpusApplicationType applicationType)
	{
		_channels = (int)channels;
		_unitSamples = (int)samplingRate / 400;
		_encoder = OpusCodecFactory.CreateEncoder((int)samplingRate, _channels, (OpusApplication)(int)applicationType);
		_encoder.Bitrate = bitrate;
	}

	/// <summary>
	/// Encodes count samples per channel (interleaved in buffer) into output and returns the number
	/// of bytes written.
	/// </summary>
	public int Encode(float[] buffer, int count, byte[] output)
	{
		if (_encoder == null)
			throw new ObjectDisposedException(nameof(OpusEncoder));

		int maxUnits = Math.Max(1, (int)EncoderDelay / 25);
		int written = 0;
		int offset = 0;
		while (offset < count)
		{
			int remaining = count - offset;
			int frame = PickFrame(remaining, maxUnits);
			ReadOnlySpan<float> input;
			if (frame <= remaining)
				input = buffer.AsSpan(offset * _channels, frame * _channels);
			else
			{
				// The tail is shorter than the shortest Opus frame: pad it with silence.
				_padBuffer ??= new float[_unitSamples * _channels];
				Array.Clear(_padBuffer);
				buffer.AsSpan(offset * _channels, remaining * _channels).CopyTo(_padBuffer);
				input = _padBuffer;
			}

			if (output.Length - written < 3)
				throw new ArgumentException("Output buffer is too small for the encoded data");

			int bytes = _encoder.Encode(input, frame, output.AsSpan(written + 2), output.Length - written - 2);
			if (bytes < 0)
				throw new InvalidOperationException("Opus encoding failed: " + bytes);

			BinaryPrimitives.WriteUInt16LittleEndian(output.AsSpan(written), (ushort)bytes);
			written += bytes + 2;
			offset += frame;
		}
		return written;
	}

	/// <summary>
	/// Longest allowed frame that fits in the remaining samples and the delay limit, or the
	/// shortest frame when even that is longer than what remains.
	/// </summary>
	private int PickFrame(int remaining, int maxUnits)
	{
		foreach (int units in FrameUnits)
		{
			int samples = units * _unitSamples;
			if (units <= maxUnits && samples <= remaining)
				return samples;
		}
		return _unitSamples;
	}

	public void Dispose()
	{
		(_encoder as IDisposable)?.Dispose();
		_encoder = null;
	}
}
