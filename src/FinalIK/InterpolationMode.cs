namespace FenrefenEngine.FinalIK;

/// <summary>
/// The easing curves <see cref="Interp" /> maps a 0..1 progress through.
/// </summary>
public enum InterpolationMode
{
	Linear,
	InOutQuadratic,
	InOutCubic,
	InOutQuintic,
	InOutSine
}
