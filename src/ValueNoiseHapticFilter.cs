/*
 * Haptic filter whose intensity is a fresh random value between MinValue and MaxValue.
 */
using Elements.Core;

namespace FenrefenEngine
{
	public class ValueNoiseHapticFilter : HapticFilter
	{
		[Range(0, 1, "0.00")]
		public readonly Sync<float> MinValue;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> MaxValue;

		protected override void OnAwake()
		{
			base.OnAwake();
			MaxValue.Value = 1f;
		}

		public override float ComputeIntensity(HapticSampler sampler)
		{
			// With min 0.2, max 0.6 and a random value of 0.5, the result is 0.4.
			return MathX.Lerp(MinValue, MaxValue, RandomX.Value);
		}
	}
}
