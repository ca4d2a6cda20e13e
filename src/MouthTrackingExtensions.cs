/*
 * Derives face-shape values from an IMouthTrackingSource. The parameter-group getters return the
 * tracked value when the source supports that group. Otherwise they return a rough estimate built
 * from smile/frown or lip values when estimate is true, and 0 when it is false. The composite
 * getters (closed smile, grin, bare teeth, anger) combine those values, and GetViseme maps mouth
 * data to a few viseme weights.
 */
using Elements.Core;

namespace FenrefenEngine;

public static class MouthTrackingExtensions
{
	#region MouthParameterGroup support

	/// <summary>
	/// Without CheekRaise support, the estimate comes only from the smile side of
	/// MouthLeftSmileFrown. A value of 0.8 gives 0.6, while any frown (a negative value) gives 0.
	/// </summary>
	public static float GetCheekRaiseLeft(this IMouthTrackingSource mouth, bool estimate) =>
		mouth.IsParameterSupported(MouthParameterGroup.CheekRaise)
			? mouth.CheekLeftRaise
			: estimate
			? MathX.Max(0.0f, mouth.MouthLeftSmileFrown) * 0.75f
			: 0.0f;

	public static float GetCheekRaiseRight(this IMouthTrackingSource mouth, bool estimate) =>
		mouth.IsParameterSupported(MouthParameterGroup.CheekRaise)
			? mouth.CheekRightRaise
			: estimate
			? MathX.Max(0.0f, mouth.MouthRightSmileFrown) * 0.75f
			: 0.0f;

	/// <summary>
	/// This follows the same fallback pattern as cheek raise but with half the smile. A smile of
	/// 0.8 gives a dimple of 0.4.
	/// </summary>
	public static float GetMouthDimpleLeft(this IMouthTrackingSource mouth, bool estimate) =>
		mouth.IsParameterSupported(MouthParameterGroup.MouthDimple)
			? mouth.MouthLeftDimple
			: estimate
			? MathX.Max(0.0f, mouth.MouthLeftSmileFrown) * 0.5f
			: 0.0f;

	public static float GetMouthDimpleRight(this IMouthTrackingSource mouth, bool estimate) =>
		mouth.IsParameterSupported(MouthParameterGroup.MouthDimple)
			? mouth.MouthRightDimple
			: estimate
			? MathX.Max(0.0f, mouth.MouthRightSmileFrown) * 0.5f
			: 0.0f;

	/// <summary>
	/// The left estimate uses only a negative LipUpperHorizontal, scaled by the left upper-lip
	/// raise. For example, horizontal -0.5 with raise 0.6 gives 0.3. The right side mirrors this
	/// with a positive shift.
	/// </summary>
	public static float GetNoseWrinkleLeft(this IMouthTrackingSource mouth, bool estimate) =>
		mouth.IsParameterSupported(MouthParameterGroup.NoseWrinkle)
			? mouth.NoseWrinkleLeft
			: estimate
			? MathX.Max(0.0f, -mouth.LipUpperHorizontal) * mouth.LipUpperLeftRaise
			: 0.0f;

	public static float GetNoseWrinkleRight(this IMouthTrackingSource mouth, bool estimate) =>
		mouth.IsParameterSupported(MouthParameterGroup.NoseWrinkle)
			? mouth.NoseWrinkleRight
			: estimate
			? MathX.Max(0.0f, mouth.LipUpperHorizontal) * mouth.LipUpperRightRaise
			: 0.0f;

	#endregion MouthParameterGroup support

	// Additional computed mouth shape values.

	#region Smile and frown

	/// <summary>
	/// The value that most resembles a geniune smile - ie. the overall positivity from <see cref="IMouthTrackingSource.MouthLeftSmileFrown"/>.
	/// </summary>
	public static float GetSmileLeft(this IMouthTrackingSource mouth, bool estimate) =>
		MathX.Max(mouth.MouthLeftSmileFrown, 0.0f);

	/// <summary>
	/// The value that most resembles a geniune smile - ie. the overall positivity from <see cref="IMouthTrackingSource.MouthRightSmileFrown"/>.
	/// </summary>
	public static float GetSmileRight(this IMouthTrackingSource mouth, bool estimate) =>
		MathX.Max(mouth.MouthRightSmileFrown, 0.0f);

	/// <summary>
	/// The inverse of <see cref="GetSmileLeft"/>.
	/// </summary>
	public static float GetFrownLeft(this IMouthTrackingSource mouth, bool estimate) =>
		MathX.Max(-mouth.MouthLeftSmileFrown, 0.0f);

	/// <summary>
	/// The inverse of <see cref="GetSmileRight"/>.
	/// </summary>
	public static float GetFrownRight(this IMouthTrackingSource mouth, bool estimate) =>
		MathX.Max(-mouth.MouthRightSmileFrown, 0.0f);

	/// <summary>
	/// <c>0</c>, ignoring the <paramref name="estimate"/> code path.
	/// </summary>
	public static float GetSmirkLeft(this IMouthTrackingSource mouth, bool estimate) =>
		estimate
			? MathX.Max(0.0f, mouth.GetSmileLeft(true) - mouth.GetSmileRight(true))
			: 0.0f;

	/// <summary>
	/// <c>0</c>, ignoring the <paramref name="estimate"/> code path.
	/// </summary>
	public static float GetSmirkRight(this IMouthTrackingSource mouth, bool estimate) =>
		estimate
			? MathX.Max(0.0f, mouth.GetSmileRight(true) - mouth.GetSmileLeft(true))
			: 0.0f;

	/// <summary>
	/// Splits the smile by upper-lip raise. The closed smile takes the unraised share and
	/// GetGrinLeft takes the raised share, so the two always sum to GetSmileLeft. For example,
	/// smile 0.8 with raise 0.25 gives 0.6 closed and 0.2 grin.
	/// </summary>
	public static float GetSmileClosedLeft(this IMouthTrackingSource mouth, bool estimate) =>
		estimate
			? (1.0f - mouth.LipUpperLeftRaise) * mouth.GetSmileLeft(true)
			: 0.0f;

	public static float GetSmileClosedRight(this IMouthTrackingSource mouth, bool estimate) =>
		estimate ?
			(1.0f - mouth.LipUpperRightRaise) * mouth.GetSmileRight(true)
			: 0.0f;

	public static float GetGrinLeft(this IMouthTrackingSource mouth, bool estimate) =>
		estimate ?
			mouth.LipUpperLeftRaise * mouth.GetSmileLeft(true)
			: 0.0f;

	public static float GetGrinRight(this IMouthTrackingSource mouth, bool estimate) =>
		estimate ?
			mouth.LipUpperRightRaise * mouth.GetSmileRight(true)
			: 0.0f;

	#endregion Smile and frown

	#region Anger

	/// <summary>
	/// Takes the mean of the four lip raises, so raises of 0.2, 0.4, 0.6 and 0.8 give 0.5.
	/// </summary>
	public static float GetBareTeeth(this IMouthTrackingSource mouth, bool estimate) =>
		estimate ?
			(mouth.LipUpperRightRaise + mouth.LipUpperLeftRaise + mouth.LipLowerLeftRaise + mouth.LipLowerRightRaise)
				* 0.25f
			: 0.0f;

	/// <summary>
	/// Subtracts any smile on either side, magnified four times. Frowns subtract nothing because
	/// the max includes 0. For example, bare teeth 0.5 with a left smile of 0.1 gives 0.1. The
	/// result is not clamped and goes negative once the smile term outweighs bare teeth.
	/// </summary>
	public static float GetAngry(this IMouthTrackingSource mouth, bool estimate) =>
		estimate ?
			mouth.GetBareTeeth(true)
			- MathX.Max(mouth.MouthLeftSmileFrown * 4.0f, mouth.MouthRightSmileFrown * 4.0f, 0.0f)
			: 0.0f;

	#endregion Anger

	#region Visemes

	/// <summary>
	/// Only aa, kk, PP, FF and ou have mappings, and every other viseme returns 0.
	/// </summary>
	public static float GetViseme(this IMouthTrackingSource source, Viseme viseme)
	{
		switch (viseme)
		{
			case Viseme.aa:
				return source.JawOpen;
			case Viseme.kk:
				return (source.LipLowerLeftRaise
						+ source.LipLowerRightRaise
						+ source.LipUpperLeftRaise
						+ source.LipUpperRightRaise
					) * 0.25f;
			// PP grows when the summed over/under averages are negative, and FF when they are
			// positive. After clamping, at most one of the two is nonzero for the same input, and
			// both are 0 when the sum is exactly 0.
			case Viseme.PP:
				return MathX.Clamp01(
					-MathX.Average(source.LipBottomLeftOverUnder, source.LipBottomRightOverUnder)
					+ -MathX.Average(source.LipTopLeftOverUnder, source.LipTopRightOverUnder));
			case Viseme.FF:
				return MathX.Clamp01(
					MathX.Average(source.LipTopLeftOverUnder, source.LipTopRightOverUnder)
					+ MathX.Average(source.LipBottomLeftOverUnder, source.LipBottomRightOverUnder));
			// Uses only the left-side overturns. For example, pouts averaging 0.4 plus overturns
			// 0.6 and 0.8 give 0.4 + 0.7 = 1.1, which is clamped to 1.
			case Viseme.ou:
				return MathX.Clamp01(
					MathX.Average(source.MouthPoutLeft, source.MouthPoutRight)
					+ (source.LipBottomLeftOverturn
					   + source.LipTopLeftOverturn
					) * 0.5f);

			default:
				return 0.0f;
		}
	}

	#endregion Visemes
}
