using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Suppresses steady background noise in a stream of buffers. It follows the noise floor (the
/// quietest recent short-term level) and turns down each block in proportion to how close its
/// level is to that floor, so speech passes and hiss between words fades.
/// </summary>
public class BufferDenoiser<S> where S : unmanaged, IAudioSample<S>
{
	private const int BLOCK = 128;

	/// <summary>
	/// How fast the floor rises back when the level stays above it, per block.
	/// </summary>
	private const float FLOOR_RISE = 1.005f;

	private const float MIN_FLOOR = 1e-5f;

	/// <summary>
	/// Starts at about -60 dB, a quiet room through a microphone.
	/// </summary>
	private float _floor = 0.001f;

	private float _gain = 1f;

	public void Process(Span<S> buffer)
	{
		for (int start = 0; start < buffer.Length; start += BLOCK)
		{
			Span<S> block = buffer.Slice(start, Math.Min(BLOCK, buffer.Length - start));
			float energy = 0f;
			foreach (S sample in block)
			{
				float amplitude = sample.AbsoluteAmplitude;
				energy += amplitude * amplitude;
			}
			float level = MathF.Sqrt(energy / block.Length);
			// Kept above digital silence, so the floor can still rise from it
			_floor = MathF.Max(level < _floor ? level : _floor * FLOOR_RISE, MIN_FLOOR);
			// At twice the floor or less the block is noise; from four times the floor on, signal
			float target = MathX.Clamp01((level / _floor - 2f) / 2f);
			float from = _gain;
			for (int i = 0; i < block.Length; i++)
				block[i] = block[i].Multiply(MathX.Lerp(from, target, (i + 1f) / block.Length));
			_gain = target;
		}
	}
}
