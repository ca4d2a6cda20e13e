// Stands in for SharpPipe's ZitaParameters and ZitaHelpers: a plain copy of the reverb's
// parameters, filled from any IZitaFilter and brought into the ranges the reverb works in.
using System;

namespace SharpPipe;

public struct ZitaParameters : IZitaFilter
{
	public float InDelay { get; set; }

	public float Crossover { get; set; }

	public float RT60Low { get; set; }

	public float RT60Mid { get; set; }

	public float HighFrequencyDamping { get; set; }

	public float EQ1Frequency { get; set; }

	public float EQ1Level { get; set; }

	public float EQ2Frequency { get; set; }

	public float EQ2Level { get; set; }

	public float Mix { get; set; }

	public float Level { get; set; }
}

public static class ZitaHelpers
{
	/// <summary>
	/// Returns target with every parameter taken from other.
	/// </summary>
	public static ZitaParameters FromOther(ZitaParameters target, IZitaFilter other)
	{
		target.InDelay = other.InDelay;
		target.Crossover = other.Crossover;
		target.RT60Low = other.RT60Low;
		target.RT60Mid = other.RT60Mid;
		target.HighFrequencyDamping = other.HighFrequencyDamping;
		target.EQ1Frequency = other.EQ1Frequency;
		target.EQ1Level = other.EQ1Level;
		target.EQ2Frequency = other.EQ2Frequency;
		target.EQ2Level = other.EQ2Level;
		target.Mix = other.Mix;
		target.Level = other.Level;
		return target;
	}

	/// <summary>
	/// Clamps every parameter into its working range; a value that is not a number takes the
	/// range's lower end.
	/// </summary>
	public static ZitaParameters EnsureValidParameters(ZitaParameters parameters)
	{
		parameters.InDelay = Clamp(parameters.InDelay, 0f, 900f);
		parameters.Crossover = Clamp(parameters.Crossover, 20f, 20000f);
		parameters.RT60Low = Clamp(parameters.RT60Low, 0.05f, 40f);
		parameters.RT60Mid = Clamp(parameters.RT60Mid, 0.05f, 40f);
		parameters.HighFrequencyDamping = Clamp(parameters.HighFrequencyDamping, 20f, 20000f);
		parameters.EQ1Frequency = Clamp(parameters.EQ1Frequency, 20f, 20000f);
		parameters.EQ1Level = Clamp(parameters.EQ1Level, -90f, 45f);
		parameters.EQ2Frequency = Clamp(parameters.EQ2Frequency, 20f, 20000f);
		parameters.EQ2Level = Clamp(parameters.EQ2Level, -90f, 45f);
		parameters.Mix = Clamp(parameters.Mix, 0f, 1f);
		parameters.Level = Clamp(parameters.Level, -90f, 45f);
		return parameters;
	}

	private static float Clamp(float value, float min, float max) => float.IsNaN(value) ? min : Math.Clamp(value, min, max);
}
