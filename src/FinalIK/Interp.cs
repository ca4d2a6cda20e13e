using Elements.Core;

namespace FenrefenEngine.FinalIK;

/// <summary>
/// Eases a 0..1 progress (a step of a foot, a damped value) through an interpolation curve.
/// </summary>
public static class Interp
{
	/// <summary>
	/// Maps t (clamped to 0..1) through the curve; every curve gives 0 at 0 and 1 at 1.
	/// </summary>
	public static float Float(float t, InterpolationMode mode)
	{
		t = MathX.Clamp01(t);
		return mode switch
		{
			InterpolationMode.InOutQuadratic => MathX.EaseInOutQuadraticFloat(t, 0f, 1f, 1f), 
			InterpolationMode.InOutCubic => MathX.EaseInOutCubicFloat(t, 0f, 1f, 1f), 
			InterpolationMode.InOutQuintic => MathX.EaseInOutQuinticFloat(t, 0f, 1f, 1f), 
			InterpolationMode.InOutSine => MathX.EaseInOutSineFloat(t, 0f, 1f, 1f), 
			_ => t, 
		};
	}
}
