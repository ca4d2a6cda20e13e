/*
 * Base for meters that turn each audio frame into per-channel loudness values. Process reads
 * interleaved samples into shared scratch arrays, averages each channel and passes the result to
 * StoreVolume. Clear forwards to ClearVolume, and subclasses can force a channel count through
 * OverrideChannelCount.
 */
using System;
using System.Buffers;
using System.Runtime.InteropServices;
using Awwdio;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(["Media/Utility"])]
public abstract class VolumeMeterBase : AudioAnalysisBase
{
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Smoothing;

	public readonly Sync<float> Power;

	public readonly Sync<VolumeMeterMethod> Method;

	/// <summary>
	/// Static scratch arrays shared by all meters and grown through EnsureSize; the span handed to
	/// StoreVolume points into references and is overwritten by the next Process call.
	/// </summary>
	private static float[] buffer;

	private static float[] references;

	protected abstract void StoreVolume(Span<float> volumes);

	protected abstract void ClearVolume();

	protected virtual int? OverrideChannelCount => null;

	protected override void OnAwake()
	{
		base.OnAwake();
		Smoothing.Value = 0f;
		Power.Value = 1f;
	}

	/// <summary>
	/// Reads one frame of the source in its own channel layout (or the override) and stores one
	/// volume per channel: the mean absolute sample (Magnitude) or the mean absolute change from
	/// sample to sample (Delta), raised to Power.
	/// </summary>
	protected override void Process(Engine engine, IWorldAudioDataSource source)
	{
		int channels = OverrideChannelCount ?? source.ChannelCount;
		// Counts round up to a supported layout: 0 or 1 becomes 1, 3 becomes 4, 5 becomes 6, and 7
		// or more becomes 8.
		channels = channels <= 1 ? 1 : channels == 2 ? 2 : channels <= 4 ? 4 : channels <= 6 ? 6 : 8;
		int frames = engine.AudioSystem.SimulationFrameSize;
		buffer = buffer.EnsureSize(frames * channels);
		references = references.EnsureSize(channels);
		Span<float> samples = buffer.AsSpan(0, frames * channels);
		AudioSimulator simulator = engine.AudioSystem.Simulator;
		switch (channels)
		{
			case 1: source.Read(MemoryMarshal.Cast<float, MonoSample>(samples), simulator); break;
			case 2: source.Read(MemoryMarshal.Cast<float, StereoSample>(samples), simulator); break;
			case 4: source.Read(MemoryMarshal.Cast<float, QuadSample>(samples), simulator); break;
			case 6: source.Read(MemoryMarshal.Cast<float, Surround51Sample>(samples), simulator); break;
			default: source.Read(MemoryMarshal.Cast<float, Surround71Sample>(samples), simulator); break;
		}
		Span<float> volumes = references.AsSpan(0, channels);
		for (int c = 0; c < channels; c++)
		{
			float sum = 0f;
			// Starting last at the channel's first sample makes that sample add zero in Delta
			// mode.
			float last = samples[c];
			for (int i = 0; i < frames; i++)
			{
				// Samples are interleaved, so frame i of channel c sits at i * channels + c.
				float sample = samples[i * channels + c];
				sum += Method.Value == VolumeMeterMethod.Delta ? MathX.Abs(sample - last) : MathX.Abs(sample);
				last = sample;
			}
			// Example: a mean of 0.25 with Power 0.5 gives 0.5.
			volumes[c] = MathX.Pow(sum / frames, Power.Value);
		}
		StoreVolume(volumes);
	}

	protected override void Clear()
	{
		ClearVolume();
	}
}
