// Replacement for Elements.Core: MathX easing curves.
using System;

namespace Elements.Core
{
	/// <summary>
	/// The easing curves take (t, start, change, duration): at t = 0 they give start and at
	/// t = duration start + change. The rebound (back) curves take the overshoot, the elastic ones
	/// the amplitude and the period.
	/// </summary>
	public static partial class MathX
	{
		public static float EaseInSineFloat(float t, float b, float c, float d) => -c * MathF.Cos(t / d * (PI / 2f)) + c + b;

		public static float EaseOutSineFloat(float t, float b, float c, float d) => c * MathF.Sin(t / d * (PI / 2f)) + b;

		public static float EaseInOutSineFloat(float t, float b, float c, float d) => -c / 2f * (MathF.Cos(PI * t / d) - 1f) + b;

		public static float EaseInQuadraticFloat(float t, float b, float c, float d) => c * (t /= d) * t + b;

		public static float EaseOutQuadraticFloat(float t, float b, float c, float d) => -c * (t /= d) * (t - 2f) + b;

		public static float EaseInOutQuadraticFloat(float t, float b, float c, float d)
		{
			if ((t /= d / 2f) < 1f)
			{
				return c / 2f * t * t + b;
			}
			t -= 1f;
			return -c / 2f * (t * (t - 2f) - 1f) + b;
		}

		public static float EaseInCubicFloat(float t, float b, float c, float d) => c * (t /= d) * t * t + b;

		public static float EaseOutCubicFloat(float t, float b, float c, float d)
		{
			t = t / d - 1f;
			return c * (t * t * t + 1f) + b;
		}

		public static float EaseInOutCubicFloat(float t, float b, float c, float d)
		{
			if ((t /= d / 2f) < 1f)
			{
				return c / 2f * t * t * t + b;
			}
			t -= 2f;
			return c / 2f * (t * t * t + 2f) + b;
		}

		public static float EaseInQuarticFloat(float t, float b, float c, float d) => c * (t /= d) * t * t * t + b;

		public static float EaseOutQuarticFloat(float t, float b, float c, float d)
		{
			t = t / d - 1f;
			return -c * (t * t * t * t - 1f) + b;
		}

		public static float EaseInOutQuarticFloat(float t, float b, float c, float d)
		{
			if ((t /= d / 2f) < 1f)
			{
				return c / 2f * t * t * t * t + b;
			}
			t -= 2f;
			return -c / 2f * (t * t * t * t - 2f) + b;
		}

		public static float EaseInQuinticFloat(float t, float b, float c, float d) => c * (t /= d) * t * t * t * t + b;

		public static float EaseOutQuinticFloat(float t, float b, float c, float d)
		{
			t = t / d - 1f;
			return c * (t * t * t * t * t + 1f) + b;
		}

		public static float EaseInOutQuinticFloat(float t, float b, float c, float d)
		{
			if ((t /= d / 2f) < 1f)
			{
				return c / 2f * t * t * t * t * t + b;
			}
			t -= 2f;
			return c / 2f * (t * t * t * t * t + 2f) + b;
		}

		public static float EaseInExponentialFloat(float t, float b, float c, float d) => t == 0f ? b : c * MathF.Pow(2f, 10f * (t / d - 1f)) + b;

		public static float EaseOutExponentialFloat(float t, float b, float c, float d) => t == d ? b + c : c * (1f - MathF.Pow(2f, -10f * t / d)) + b;

		public static float EaseInOutExponentialFloat(float t, float b, float c, float d)
		{
			if (t == 0f)
			{
				return b;
			}
			if (t == d)
			{
				return b + c;
			}
			if ((t /= d / 2f) < 1f)
			{
				return c / 2f * MathF.Pow(2f, 10f * (t - 1f)) + b;
			}
			return c / 2f * (2f - MathF.Pow(2f, -10f * (t - 1f))) + b;
		}

		public static float EaseInCircularFloat(float t, float b, float c, float d) => -c * (MathF.Sqrt(1f - (t /= d) * t) - 1f) + b;

		public static float EaseOutCircularFloat(float t, float b, float c, float d)
		{
			t = t / d - 1f;
			return c * MathF.Sqrt(1f - t * t) + b;
		}

		public static float EaseInOutCircularFloat(float t, float b, float c, float d)
		{
			if ((t /= d / 2f) < 1f)
			{
				return -c / 2f * (MathF.Sqrt(1f - t * t) - 1f) + b;
			}
			t -= 2f;
			return c / 2f * (MathF.Sqrt(1f - t * t) + 1f) + b;
		}

		public static float EaseInReboundFloat(float t, float b, float c, float d, float overshoot) => c * (t /= d) * t * ((overshoot + 1f) * t - overshoot) + b;

		public static float EaseOutReboundFloat(float t, float b, float c, float d, float overshoot)
		{
			t = t / d - 1f;
			return c * (t * t * ((overshoot + 1f) * t + overshoot) + 1f) + b;
		}

		public static float EaseInOutReboundFloat(float t, float b, float c, float d, float overshoot)
		{
			float s = overshoot * 1.525f;
			if ((t /= d / 2f) < 1f)
			{
				return c / 2f * (t * t * ((s + 1f) * t - s)) + b;
			}
			t -= 2f;
			return c / 2f * (t * t * ((s + 1f) * t + s) + 2f) + b;
		}

		public static float EaseInElasticFloat(float t, float b, float c, float d, float amplitude, float period)
		{
			if (t == 0f)
			{
				return b;
			}
			if ((t /= d) == 1f)
			{
				return b + c;
			}
			float p = d * period;
			ElasticShape(c, p, ref amplitude, out float s);
			t -= 1f;
			return -(amplitude * MathF.Pow(2f, 10f * t) * MathF.Sin((t * d - s) * (2f * PI) / p)) + b;
		}

		public static float EaseOutElasticFloat(float t, float b, float c, float d, float amplitude, float period)
		{
			if (t == 0f)
			{
				return b;
			}
			if ((t /= d) == 1f)
			{
				return b + c;
			}
			float p = d * period;
			ElasticShape(c, p, ref amplitude, out float s);
			return amplitude * MathF.Pow(2f, -10f * t) * MathF.Sin((t * d - s) * (2f * PI) / p) + c + b;
		}

		public static float EaseInOutElasticFloat(float t, float b, float c, float d, float amplitude, float period)
		{
			if (t == 0f)
			{
				return b;
			}
			if ((t /= d / 2f) == 2f)
			{
				return b + c;
			}
			float p = d * period * 1.5f;
			ElasticShape(c, p, ref amplitude, out float s);
			t -= 1f;
			if (t < 0f)
			{
				return -0.5f * (amplitude * MathF.Pow(2f, 10f * t) * MathF.Sin((t * d - s) * (2f * PI) / p)) + b;
			}
			return amplitude * MathF.Pow(2f, -10f * t) * MathF.Sin((t * d - s) * (2f * PI) / p) * 0.5f + c + b;
		}

		// An amplitude below the change is raised to it, with the phase a quarter period.
		private static void ElasticShape(float change, float period, ref float amplitude, out float phase)
		{
			if (amplitude < MathF.Abs(change))
			{
				amplitude = change;
				phase = period / 4f;
			}
			else
			{
				phase = period / (2f * PI) * MathF.Asin(change / amplitude);
			}
		}

		public static float EaseInBounceFloat(float t, float b, float c, float d) => c - EaseOutBounceFloat(d - t, 0f, c, d) + b;

		public static float EaseOutBounceFloat(float t, float b, float c, float d)
		{
			if ((t /= d) < 1f / 2.75f)
			{
				return c * (7.5625f * t * t) + b;
			}
			if (t < 2f / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return c * (7.5625f * t * t + 0.75f) + b;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return c * (7.5625f * t * t + 0.9375f) + b;
			}
			t -= 2.625f / 2.75f;
			return c * (7.5625f * t * t + 0.984375f) + b;
		}

		public static float EaseInOutBounceFloat(float t, float b, float c, float d)
		{
			if (t < d / 2f)
			{
				return EaseInBounceFloat(t * 2f, 0f, c, d) * 0.5f + b;
			}
			return EaseOutBounceFloat(t * 2f - d, 0f, c, d) * 0.5f + c * 0.5f + b;
		}
	}
}
