// Stands in for SharpPipe's IZitaFilter: the parameter set of the Zita-style reverb, as the
// engine's reverb component and presets read and write it.
namespace SharpPipe;

/// <summary>
/// Parameters of the reverb. Times are in milliseconds (InDelay) or seconds (RT60), frequencies in
/// Hz, levels in dB; Mix is the wet share, 0 to 1.
/// </summary>
public interface IZitaFilter
{
	/// <summary>
	/// Delay before the reverberation starts, in milliseconds.
	/// </summary>
	float InDelay { get; set; }

	/// <summary>
	/// Frequency splitting the low band (decaying in RT60Low) from the mid band (RT60Mid).
	/// </summary>
	float Crossover { get; set; }

	/// <summary>
	/// Time for the low band to decay by 60 dB, in seconds.
	/// </summary>
	float RT60Low { get; set; }

	/// <summary>
	/// Time for the band above the crossover to decay by 60 dB, in seconds.
	/// </summary>
	float RT60Mid { get; set; }

	/// <summary>
	/// Frequency above which the tail loses its highs faster.
	/// </summary>
	float HighFrequencyDamping { get; set; }

	float EQ1Frequency { get; set; }

	float EQ1Level { get; set; }

	float EQ2Frequency { get; set; }

	float EQ2Level { get; set; }

	float Mix { get; set; }

	/// <summary>
	/// Gain of the reverberated signal, in dB.
	/// </summary>
	float Level { get; set; }
}
