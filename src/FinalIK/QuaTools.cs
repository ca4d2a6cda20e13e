using System;
using Elements.Core;

namespace FenrefenEngine.FinalIK;

/// <summary>
/// Rotation helpers of the IK solvers.
/// </summary>
public static class QuaTools
{
	/// <summary>
	/// Limits how far a rotation turns: clampWeight 0 leaves it, 1 takes it all away, between them
	/// the turn is held within (1 - clampWeight) * 180 degrees. With clampSmoothing above 0 the
	/// turn eases into that limit instead of stopping at it.
	/// </summary>
	public static floatQ ClampRotation(in floatQ rotation, float clampWeight, int clampSmoothing)
	{
		if (clampWeight <= 0f)
		{
			return rotation;
		}
		floatQ identity = floatQ.Identity;
		if (clampWeight >= 1f)
		{
			return identity;
		}
		float angle = MathX.Angle(in identity, in rotation);
		if (angle <= 0f)
		{
			return rotation;
		}
		float limit = (1f - clampWeight) * 180f;
		float allowed = MathX.Min(angle, limit);
		if (clampSmoothing > 0)
		{
			allowed = limit * MathF.Tanh(angle / limit);
		}
		return MathX.Slerp(in identity, in rotation, allowed / angle);
	}
}
