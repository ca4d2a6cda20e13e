// Stands in for OpenLipSync's OVR-compatible types (namespace OpenLipSync.Inference.OVRCompat):
// the result codes, context kinds, signals and the per-frame output the lip-sync backend uses.
namespace OpenLipSync.Inference.OVRCompat;

public enum Result
{
	Success = 0,
	Unknown = -2200,
	CannotCreateContext = -2201,
	InvalidParam = -2202,
	Uninitialized = -2204
}

/// <summary>
/// Kind of analysis a context runs. The enhanced kinds report a laughter score as well.
/// </summary>
public enum ContextProviders
{
	Original,
	Enhanced,
	Enhanced_with_Laughter
}

public enum Signals
{
	/// <summary>
	/// Smoothing of the viseme weights over time, 0 to 100 percent.
	/// </summary>
	VisemeSmoothing
}

/// <summary>
/// Result of analysing one frame of audio: the 15 viseme weights in the usual order (sil, PP, FF,
/// TH, DD, kk, CH, SS, nn, RR, aa, E, ih, oh, ou) and a laughter score.
/// </summary>
public class Frame
{
	public const int VISEME_COUNT = 15;

	public float[] Visemes = new float[VISEME_COUNT];

	public float laughterScore;
}
