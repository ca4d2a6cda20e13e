/*
 * Copies one device haptic point's force, temperature, pain, vibration and total intensity into
 * synced fields on every common update. In a userspace world this happens unconditionally;
 * elsewhere only the user referenced by User does the copying.
 */
using Elements.Core;

namespace FenrefenEngine
{
	[Category("Input/Haptics")]
	public class HapticPointData : Component
	{
		public readonly Sync<int> Index;

		public readonly UserRef User;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> Force;

		public readonly Sync<float> Temperature;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> Pain;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> Vibration;

		[Range(0, 1, "0.00")]
		public readonly Sync<float> TotalActivationIntensity;

		public bool ShouldUpdate
		{
			get
			{
				if (!WorldExtensions.IsUserspace(base.World))
				{
					return User.Target == base.LocalUser;
				}
				return true;
			}
		}

		protected override void OnCommonUpdate()
		{
			base.OnCommonUpdate();
			// An index outside the device's point range skips the copy and leaves the last written
			// values in place.
			if (ShouldUpdate && Index.Value >= 0 && Index.Value < InputInterface.HapticPointCount)
			{
				HapticPoint hapticPoint = InputInterface.GetHapticPoint(Index.Value);
				Force.Value = hapticPoint.Force;
				Temperature.Value = hapticPoint.Temperature;
				Pain.Value = hapticPoint.Pain;
				Vibration.Value = hapticPoint.Vibration;
				TotalActivationIntensity.Value = hapticPoint.TotalActivationIntensity;
			}
		}
	}
}
