using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class AudioInput
{
	/// <summary>
	/// Hands new samples to the raw listeners as they came, then runs the voice filters the
	/// audio settings turn on (noise suppression, noise gate, normalization) and hands the result,
	/// the same on both channels, to the filtered listeners.
	/// </summary>
	private void ProcessNewSamples(Span<StereoSample> samples)
	{
		_newRawSamples?.Invoke(samples);
		if (_newFilteredSamples == null || samples.Length == 0)
			return;

		AudioSystem audio = AudioSystem;
		Span<MonoSample> mono = samples.Length <= 4096 ? stackalloc MonoSample[samples.Length] : new MonoSample[samples.Length];
		for (int i = 0; i < samples.Length; i++)
			mono[i] = new MonoSample(samples[i].Mono);

		if (audio.NoiseSupression)
		{
			_denoiser ??= new BufferDenoiser<MonoSample>();
			_denoiser.Process(mono);
		}

		// The gate opens at once when the frame's peak passes the threshold, stays open for the
		// hold time, then closes over the release time; it opens over the attack time.
		float peak = 0f;
		foreach (MonoSample sample in mono)
			peak = MathX.Max(peak, MathX.Abs(sample.amplitude));
		float dt = (float)audio.InvSampleRate;
		bool open = peak >= audio.NoiseGateThreshold;
		if (open)
			noiseGateHold = audio.NoiseGateHold;
		bool normalize = audio.VoiceNormalization;
		float threshold = audio.NormalizationThreshold;
		for (int i = 0; i < mono.Length; i++)
		{
			if (open || noiseGateHold > 0f)
			{
				noiseGateMultiplier = audio.NoiseGateAttack > 0f ? MathX.Min(1f, noiseGateMultiplier + dt / audio.NoiseGateAttack) : 1f;
				if (!open)
					noiseGateHold -= dt;
			}
			else
				noiseGateMultiplier = audio.NoiseGateRelease > 0f ? MathX.Max(0f, noiseGateMultiplier - dt / audio.NoiseGateRelease) : 0f;

			float value = mono[i].amplitude * noiseGateMultiplier;
			if (normalize)
			{
				// Voice above the threshold is raised slowly toward full scale and never clips;
				// below it, the gain settles back toward 1.
				float magnitude = MathX.Abs(value);
				if (magnitude * normalizationMultiplier > 1f)
					normalizationMultiplier = 1f / magnitude;
				else if (magnitude >= threshold)
					normalizationMultiplier += NORMALIZATION_INCREASE_RATE;
				else if (normalizationMultiplier > 1f)
					normalizationMultiplier = MathX.Max(1f, normalizationMultiplier - NORMALIZATION_DECREASE_RATE);
				value *= normalizationMultiplier;
			}
			samples[i] = StereoSample.FromMono(value);
		}
		_newFilteredSamples?.Invoke(samples);
	}
}
