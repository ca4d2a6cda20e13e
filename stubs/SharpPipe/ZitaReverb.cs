// Replacement for SharpPipe's reverb processor: a small feedback-delay-network reverb with the
// Zita parameter set (pre-delay, two-band decay split at a crossover, high-frequency damping, two
// peaking EQs on the reverberated signal, wet mix and level). Written for this project: eight
// delay lines mixed through a Hadamard matrix, fed through four allpass diffusers.
using System;

namespace SharpPipe;

/// <summary>
/// Reverberates interleaved stereo audio in place at a fixed sample rate.
/// </summary>
public sealed class ZitaReverb
{
	private const int LINES = 8;

	private const float MAX_IN_DELAY_MS = 900f;

	private const float EQ_Q = 0.7071f;

	// Delay line and diffuser lengths in samples at 44.1 kHz, scaled to the actual rate.
	private static readonly int[] LineLengths = { 1557, 1617, 1491, 1422, 1277, 1356, 1188, 1116 };

	private static readonly int[] DiffuserLengths = { 556, 441, 341, 225 };

	private const float DIFFUSION = 0.6f;

	private struct Biquad
	{
		public float b0, b1, b2, a1, a2;

		public float z1, z2;

		public float Process(float x)
		{
			float y = b0 * x + z1;
			z1 = b1 * x - a1 * y + z2;
			z2 = b2 * x - a2 * y;
			return y;
		}

		/// <summary>
		/// Peaking EQ around frequency with the given gain in dB.
		/// </summary>
		public void SetPeaking(float frequency, float gainDb, float sampleRate)
		{
			double a = Math.Pow(10.0, gainDb / 40.0);
			double w = 2.0 * Math.PI * frequency / sampleRate;
			double alpha = Math.Sin(w) / (2.0 * EQ_Q);
			double cos = Math.Cos(w);
			double a0 = 1.0 + alpha / a;
			b0 = (float)((1.0 + alpha * a) / a0);
			b1 = (float)(-2.0 * cos / a0);
			b2 = (float)((1.0 - alpha * a) / a0);
			a1 = b1;
			a2 = (float)((1.0 - alpha / a) / a0);
		}
	}

	private readonly int _sampleRate;

	private readonly float[] _preDelay;

	private int _preDelayWrite;

	private int _preDelaySamples;

	private readonly float[][] _diffusers;

	private readonly int[] _diffuserPos;

	private readonly float[][] _lines;

	private readonly int[] _linePos;

	private readonly float[] _lowGain = new float[LINES];

	private readonly float[] _midGain = new float[LINES];

	private readonly float[] _splitState = new float[LINES];

	private readonly float[] _dampState = new float[LINES];

	private readonly float[] _lineOut = new float[LINES];

	private float _splitCoef;

	private float _dampCoef;

	private Biquad _eq1Left, _eq1Right, _eq2Left, _eq2Right;

	private float _wetGain;

	private float _dryGain;

	public ZitaReverb(int sampleRate)
	{
		if (sampleRate <= 0)
			throw new ArgumentOutOfRangeException(nameof(sampleRate));
		_sampleRate = sampleRate;
		float scale = sampleRate / 44100f;

		_preDelay = new float[(int)(MAX_IN_DELAY_MS * 0.001f * sampleRate) + 1];

		_diffusers = new float[DiffuserLengths.Length][];
		_diffuserPos = new int[DiffuserLengths.Length];
		for (int i = 0; i < DiffuserLengths.Length; i++)
			_diffusers[i] = new float[Math.Max(1, (int)(DiffuserLengths[i] * scale))];

		_lines = new float[LINES][];
		_linePos = new int[LINES];
		for (int i = 0; i < LINES; i++)
			_lines[i] = new float[Math.Max(1, (int)(LineLengths[i] * scale))];

		ZitaParameters defaults = default;
		SetParameters(ZitaHelpers.EnsureValidParameters(defaults));
	}

	/// <summary>
	/// Takes new parameters; the tail already in the delay lines is kept.
	/// </summary>
	public void SetParameters(in ZitaParameters parameters)
	{
		ZitaParameters p = ZitaHelpers.EnsureValidParameters(parameters);
		float nyquistLimit = _sampleRate * 0.45f;

		_preDelaySamples = Math.Min(_preDelay.Length - 1, (int)(p.InDelay * 0.001f * _sampleRate));
		_splitCoef = OnePoleCoefficient(Math.Min(p.Crossover, nyquistLimit));
		_dampCoef = OnePoleCoefficient(Math.Min(p.HighFrequencyDamping, nyquistLimit));

		// A line of length L loses 60 dB over RT60 seconds when each pass scales it by
		// 10^(-3 L / (RT60 fs)).
		for (int i = 0; i < LINES; i++)
		{
			float length = _lines[i].Length;
			_lowGain[i] = (float)Math.Pow(10.0, -3.0 * length / (p.RT60Low * _sampleRate));
			_midGain[i] = (float)Math.Pow(10.0, -3.0 * length / (p.RT60Mid * _sampleRate));
		}

		_eq1Left.SetPeaking(Math.Min(p.EQ1Frequency, nyquistLimit), p.EQ1Level, _sampleRate);
		_eq1Right.SetPeaking(Math.Min(p.EQ1Frequency, nyquistLimit), p.EQ1Level, _sampleRate);
		_eq2Left.SetPeaking(Math.Min(p.EQ2Frequency, nyquistLimit), p.EQ2Level, _sampleRate);
		_eq2Right.SetPeaking(Math.Min(p.EQ2Frequency, nyquistLimit), p.EQ2Level, _sampleRate);

		_wetGain = p.Mix * (float)Math.Pow(10.0, p.Level / 20.0);
		_dryGain = 1f - p.Mix;
	}

	/// <summary>
	/// Replaces the interleaved stereo samples with the dry/wet mix.
	/// </summary>
	public void Process(Span<float> stereo)
	{
		int frames = stereo.Length / 2;
		for (int n = 0; n < frames; n++)
		{
			float left = stereo[n * 2];
			float right = stereo[n * 2 + 1];

			// Pre-delay of the mono sum
			_preDelay[_preDelayWrite] = (left + right) * 0.5f;
			int read = _preDelayWrite - _preDelaySamples;
			if (read < 0)
				read += _preDelay.Length;
			float input = _preDelay[read];
			if (++_preDelayWrite == _preDelay.Length)
				_preDelayWrite = 0;

			// Allpass diffusers smear the input into a dense onset
			for (int d = 0; d < _diffusers.Length; d++)
			{
				float[] buffer = _diffusers[d];
				int pos = _diffuserPos[d];
				float delayed = buffer[pos];
				float v = input + delayed * DIFFUSION;
				buffer[pos] = v;
				input = delayed - v * DIFFUSION;
				if (++pos == buffer.Length)
					pos = 0;
				_diffuserPos[d] = pos;
			}

			// Read the line ends, decay them in two bands and damp the highs
			for (int i = 0; i < LINES; i++)
			{
				float x = _lines[i][_linePos[i]];
				_splitState[i] += _splitCoef * (x - _splitState[i]);
				float low = _splitState[i];
				float y = low * _lowGain[i] + (x - low) * _midGain[i];
				_dampState[i] += _dampCoef * (y - _dampState[i]);
				_lineOut[i] = _dampState[i];
			}

			float wetLeft = _lineOut[0] - _lineOut[2] + _lineOut[4] - _lineOut[6];
			float wetRight = _lineOut[1] - _lineOut[3] + _lineOut[5] - _lineOut[7];

			// Mix the lines back through a Hadamard matrix (energy preserving) and feed them
			Hadamard8(_lineOut);
			for (int i = 0; i < LINES; i++)
			{
				float[] line = _lines[i];
				int pos = _linePos[i];
				line[pos] = _lineOut[i] + ((i & 1) == 0 ? input : -input);
				if (++pos == line.Length)
					pos = 0;
				_linePos[i] = pos;
			}

			wetLeft = _eq2Left.Process(_eq1Left.Process(wetLeft * 0.5f));
			wetRight = _eq2Right.Process(_eq1Right.Process(wetRight * 0.5f));

			stereo[n * 2] = left * _dryGain + wetLeft * _wetGain;
			stereo[n * 2 + 1] = right * _dryGain + wetRight * _wetGain;
		}
	}

	private float OnePoleCoefficient(float frequency) => 1f - (float)Math.Exp(-2.0 * Math.PI * frequency / _sampleRate);

	/// <summary>
	/// In-place 8-point Hadamard transform scaled by 1/sqrt(8).
	/// </summary>
	private static void Hadamard8(float[] v)
	{
		for (int size = 1; size < LINES; size <<= 1)
		{
			for (int start = 0; start < LINES; start += size << 1)
			{
				for (int i = start; i < start + size; i++)
				{
					float a = v[i];
					float b = v[i + size];
					v[i] = a + b;
					v[i + size] = a - b;
				}
			}
		}
		const float norm = 0.35355339f;
		for (int i = 0; i < LINES; i++)
			v[i] *= norm;
	}
}
