/*
 * Generates a mono sine tone at Frequency and Amplitude for an AudioOutput that it attaches to its
 * own slot. The phase in time carries over from one Read call to the next.
 */
using Awwdio;
using Elements.Assets;
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Runtime.InteropServices;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class TestSineWaveSource : Component, IWorldAudioDataSource, IAudioDataSource, IWorldElement
{
	public readonly Sync<float> Frequency;

	public readonly Sync<float> Amplitude;

	private float time;

	private float[] tempBuffer;

	public bool IsActive => true;

	public int ChannelCount => 1;

	protected override void OnAwake()
	{
		base.OnAwake();
		Frequency.Value = 440f;
		Amplitude.Value = 0.5f;
	}

	public void Read<S>(Span<S> buffer, AudioSimulator simulator) where S : unmanaged, IAudioSample<S>
	{
		tempBuffer = tempBuffer.EnsureSize(buffer.Length);
		// Wraps the phase at 2π so float precision does not drift as time grows.
		time %= 6.28318548f;
		// Radians per sample. At 440 Hz and 48000 Hz this is about 0.0576.
		float phaseStep = 1f / (float)simulator.SampleRate * 6.28318548f * Frequency;
		for (int i = 0; i < buffer.Length; i++)
		{
			// Amplitude is clamped to 0..1.
			tempBuffer[i] = MathX.Sin(time) * MathX.Clamp01(Amplitude.Value);
			time += phaseStep;
		}
		double position = 0.0;
		MonoSample destination = default(MonoSample);
		// Reinterprets the floats as mono samples and converts them into the caller's sample type.
		SampleHelper.CopySamples(MemoryMarshal.Cast<float, MonoSample>(tempBuffer.AsSpan()), buffer, ref position, ref destination);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		Slot.AttachComponent<AudioOutput>().Source.Target = this;
	}
}
