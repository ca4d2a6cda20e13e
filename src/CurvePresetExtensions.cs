/*
 * Maps a curve preset to a shaping function over a 0-to-1 progress value. Tween.UpdateValue calls
 * Remap with its progress, which Lerp clamps to 0..1, and passes the result to
 * Coder<T>.LerpUnclamped between From and To. Every case except Linear forwards to a MathX
 * function, so the exact shape of each curve is defined there.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// All available curve presets / easing functions for tweens.
/// </summary>
public static class CurvePresetExtensions
{
	/// <summary>
	/// For Linear the input is returned as it is. Because Tween uses an unclamped lerp, any result
	/// that falls outside 0..1 reaches the target field without being clipped.
	/// </summary>
	public static float Remap(this CurvePreset curve, float value)
	{
		switch (curve)
		{
		case CurvePreset.Linear:
			return value;
		case CurvePreset.Sine:
			return MathX.SinShape(value);
		case CurvePreset.Cosine:
			return MathX.CosShape(value);
		case CurvePreset.Smooth:
			return MathX.SmoothStep(value);
		case CurvePreset.Smoother:
			return MathX.SmootherStep(value);
		// Every eased case passes the same three trailing arguments, 0, 1 and 1, so the chosen
		// MathX function alone decides the shape. A new preset needs both an enum value and a case
		// here, or it falls through to the exception below.
		case CurvePreset.SineIn:
			return MathX.EaseInSineFloat(value, 0f, 1f, 1f);
		case CurvePreset.SineOut:
			return MathX.EaseOutSineFloat(value, 0f, 1f, 1f);
		case CurvePreset.SineInOut:
			return MathX.EaseInOutSineFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuadradicIn:
			return MathX.EaseInQuadraticFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuadradicOut:
			return MathX.EaseOutQuadraticFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuadradicInOut:
			return MathX.EaseInOutQuadraticFloat(value, 0f, 1f, 1f);
		case CurvePreset.CubicIn:
			return MathX.EaseInCubicFloat(value, 0f, 1f, 1f);
		case CurvePreset.CubicOut:
			return MathX.EaseOutCubicFloat(value, 0f, 1f, 1f);
		case CurvePreset.CubicInOut:
			return MathX.EaseInOutCubicFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuarticIn:
			return MathX.EaseInQuarticFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuarticOut:
			return MathX.EaseOutQuarticFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuarticInOut:
			return MathX.EaseInOutQuarticFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuinticIn:
			return MathX.EaseInQuinticFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuinticOut:
			return MathX.EaseOutQuinticFloat(value, 0f, 1f, 1f);
		case CurvePreset.QuinticInOut:
			return MathX.EaseInOutQuinticFloat(value, 0f, 1f, 1f);
		case CurvePreset.ExponentialIn:
			return MathX.EaseInExponentialFloat(value, 0f, 1f, 1f);
		case CurvePreset.ExponentialOut:
			return MathX.EaseOutExponentialFloat(value, 0f, 1f, 1f);
		case CurvePreset.ExponentialInOut:
			return MathX.EaseInOutExponentialFloat(value, 0f, 1f, 1f);
		case CurvePreset.CircularIn:
			return MathX.EaseInCircularFloat(value, 0f, 1f, 1f);
		case CurvePreset.CircularOut:
			return MathX.EaseOutCircularFloat(value, 0f, 1f, 1f);
		case CurvePreset.CircularInOut:
			return MathX.EaseInOutCircularFloat(value, 0f, 1f, 1f);
		// The Small and Large rebound presets call the same three functions. They differ only in
		// the last argument, which is 1.5 for Small and 4 for Large.
		case CurvePreset.ReboundInSmall:
			return MathX.EaseInReboundFloat(value, 0f, 1f, 1f, 1.5f);
		case CurvePreset.ReboundOutSmall:
			return MathX.EaseOutReboundFloat(value, 0f, 1f, 1f, 1.5f);
		case CurvePreset.ReboundInOutSmall:
			return MathX.EaseInOutReboundFloat(value, 0f, 1f, 1f, 1.5f);
		case CurvePreset.ReboundInLarge:
			return MathX.EaseInReboundFloat(value, 0f, 1f, 1f, 4f);
		case CurvePreset.ReboundOutLarge:
			return MathX.EaseOutReboundFloat(value, 0f, 1f, 1f, 4f);
		case CurvePreset.ReboundInOutLarge:
			return MathX.EaseInOutReboundFloat(value, 0f, 1f, 1f, 4f);
		// The Small and Large elastic presets differ only in their last two arguments: 0.5 and 0.3
		// for Small, 1.25 and 0.5 for Large.
		case CurvePreset.ElasticInSmall:
			return MathX.EaseInElasticFloat(value, 0f, 1f, 1f, 0.5f, 0.3f);
		case CurvePreset.ElasticOutSmall:
			return MathX.EaseOutElasticFloat(value, 0f, 1f, 1f, 0.5f, 0.3f);
		case CurvePreset.ElasticInOutSmall:
			return MathX.EaseInOutElasticFloat(value, 0f, 1f, 1f, 0.5f, 0.3f);
		case CurvePreset.ElasticInLarge:
			return MathX.EaseInElasticFloat(value, 0f, 1f, 1f, 1.25f, 0.5f);
		case CurvePreset.ElasticOutLarge:
			return MathX.EaseOutElasticFloat(value, 0f, 1f, 1f, 1.25f, 0.5f);
		case CurvePreset.ElasticInOutLarge:
			return MathX.EaseInOutElasticFloat(value, 0f, 1f, 1f, 1.25f, 0.5f);
		case CurvePreset.BounceIn:
			return MathX.EaseInBounceFloat(value, 0f, 1f, 1f);
		case CurvePreset.BounceOut:
			return MathX.EaseOutBounceFloat(value, 0f, 1f, 1f);
		case CurvePreset.BounceInOut:
			return MathX.EaseInOutBounceFloat(value, 0f, 1f, 1f);
		// Any CurvePreset value without a case throws here, including an integer cast to the enum.
		// During a tween this exception surfaces from inside Tween.UpdateValue.
		default:
			throw new Exception("Invalid curve shape");
		}
	}
}
