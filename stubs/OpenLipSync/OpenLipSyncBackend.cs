// Stands in for OpenLipSync's inference backend. No model is loaded (DefaultModelPath is kept, not
// read): each frame gets a plain viseme estimate from the audio itself. Loudness (RMS) opens the
// mouth, splitting the weight between the open vowels (aa, oh) and, in proportion to the
// zero-crossing rate, the hiss-like SS and FF; silence gives "sil". Laughter is never detected
// (score 0). Smoothing blends each frame with the previous one.
using System;
using System.Collections.Generic;
using OpenLipSync.Inference.OVRCompat;

namespace OpenLipSync.Inference;

public class OpenLipSyncBackend
{
	private const int SIL = 0, FF = 2, SS = 7, AA = 10, OH = 13;

	/// <summary>
	/// RMS levels mapped to a closed and a fully open mouth (about -50 dB and -10 dB).
	/// </summary>
	private const float QUIET_RMS = 0.003f, LOUD_RMS = 0.3f;

	private sealed class Context
	{
		public float smoothing;

		public readonly float[] visemes = new float[Frame.VISEME_COUNT];

		/// <summary>
		/// A new context starts from a closed mouth.
		/// </summary>
		public Context()
		{
			visemes[SIL] = 1f;
		}
	}

	private readonly Dictionary<uint, Context> _contexts = new Dictionary<uint, Context>();

	private uint _nextContext = 1;

	private bool _initialized;

	public string DefaultModelPath { get; set; }

	public Result Initialize(int sampleRate, int bufferSize)
	{
		if (sampleRate <= 0 || bufferSize <= 0)
			return Result.InvalidParam;
		_initialized = true;
		return Result.Success;
	}

	public Result CreateContext(ref uint context, ContextProviders provider, int sampleRate, bool enableAcceleration)
	{
		if (!_initialized)
			return Result.Uninitialized;
		if (sampleRate <= 0)
			return Result.InvalidParam;
		lock (_contexts)
		{
			context = _nextContext++;
			_contexts.Add(context, new Context());
		}
		return Result.Success;
	}

	public Result SendSignal(uint context, Signals signal, int value)
	{
		Context state = Find(context);
		if (state == null)
			return Result.InvalidParam;
		if (signal != Signals.VisemeSmoothing || value < 0 || value > 100)
			return Result.InvalidParam;
		state.smoothing = value / 100f;
		return Result.Success;
	}

	/// <summary>
	/// Analyses one frame of samples (interleaved left/right when stereo) into frame.
	/// </summary>
	public Result ProcessFrameFloat(uint context, ReadOnlySpan<float> audio, bool stereo, ref Frame frame)
	{
		Context state = Find(context);
		if (state == null)
			return Result.InvalidParam;
		frame ??= new Frame();

		int step = stereo ? 2 : 1;
		int count = audio.Length / step;
		double energy = 0;
		int crossings = 0;
		float last = 0f;
		for (int i = 0; i < count; i++)
		{
			float sample = stereo ? (audio[i * 2] + audio[i * 2 + 1]) * 0.5f : audio[i];
			energy += sample * sample;
			if (i > 0 && (sample >= 0f) != (last >= 0f))
				crossings++;
			last = sample;
		}
		float rms = count > 0 ? (float)Math.Sqrt(energy / count) : 0f;
		float open = rms <= QUIET_RMS ? 0f : Math.Clamp((float)(Math.Log(rms / QUIET_RMS) / Math.Log(LOUD_RMS / QUIET_RMS)), 0f, 1f);
		// Voiced sounds cross zero rarely, hiss often: a crossing in more than about a quarter of
		// the samples counts as fully hiss-like.
		float hiss = count > 1 ? Math.Clamp((float)crossings / (count - 1) * 4f, 0f, 1f) : 0f;

		Span<float> target = stackalloc float[Frame.VISEME_COUNT];
		target[SIL] = 1f - open;
		target[AA] = open * (1f - hiss) * 0.6f;
		target[OH] = open * (1f - hiss) * 0.4f;
		target[SS] = open * hiss * 0.7f;
		target[FF] = open * hiss * 0.3f;

		for (int i = 0; i < Frame.VISEME_COUNT; i++)
		{
			state.visemes[i] = state.visemes[i] * state.smoothing + target[i] * (1f - state.smoothing);
			frame.Visemes[i] = state.visemes[i];
		}
		frame.laughterScore = 0f;
		return Result.Success;
	}

	public void Shutdown()
	{
		lock (_contexts)
			_contexts.Clear();
		_initialized = false;
	}

	private Context Find(uint context)
	{
		lock (_contexts)
			return _contexts.TryGetValue(context, out Context state) ? state : null;
	}
}
