/*
 * Binds a sampler to a device haptic point chosen by index. Sampling and visuals happen only for
 * the user who attached the component. OnChanges resolves the point whenever the index changes,
 * unregistering sources from the previous point first.
 */
using Elements.Core;

namespace FenrefenEngine
{
	[Category("Input/Haptics")]
	public class HapticPointSampler : HapticPointSamplerBase
	{
		public readonly UserRef SamplingUser;

		public readonly Sync<int> HapticPointIndex;

		private int _lastIndex = -1;

		private HapticPoint _hapticPoint;

		protected override bool LocalUserShouldSample => SamplingUser.Target == base.LocalUser;

		protected override bool LocalUserShouldSetupVisual => LocalUserShouldSample;

		protected override HapticPoint TargetHapticPoint => _hapticPoint;

		protected override void OnAttach()
		{
			base.OnAttach();
			// The attaching user becomes the sampling user.
			SamplingUser.Target = base.LocalUser;
		}

		protected override void OnChanges()
		{
			base.OnChanges();
			if (LocalUserShouldSample && HapticPointIndex.Value != _lastIndex)
			{
				UnregisterPoint();
				_lastIndex = HapticPointIndex.Value;
				// An out-of-range index leaves the sampler unbound with _lastIndex set to it. For
				// example, index 3 with two device points is not resolved again until the index
				// changes.
				if (_lastIndex >= 0 && _lastIndex < InputInterface.HapticPointCount)
				{
					_hapticPoint = InputInterface.GetHapticPoint(_lastIndex);
					ReRegisterSources();
				}
			}
		}

		protected override void OnDispose()
		{
			UnregisterPoint();
			_hapticPoint = null;
			base.OnDispose();
		}

		private void UnregisterPoint()
		{
			if (_hapticPoint != null)
			{
				UnregisterSources();
				_hapticPoint = null;
				_lastIndex = -1;
			}
		}
	}
}
