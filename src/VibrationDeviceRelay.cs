using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Hands vibration asked of this slot on to another vibration component (a body node's to its
/// hand's interaction handler); without one nothing vibrates.
/// </summary>
[Category(new string[] { "Input/Haptics" })]
public class VibrationDeviceRelay : Component, IVibrationDeviceComponent
{
	public readonly SyncRef<IVibrationDeviceComponent> TargetComponent;

	public double ShortInterval => TargetComponent.Target?.ShortInterval ?? 0.0;

	public double MediumInterval => TargetComponent.Target?.MediumInterval ?? 0.0;

	public double LongInterval => TargetComponent.Target?.LongInterval ?? 0.0;

	public void Vibrate(double time)
	{
		IVibrationDeviceComponent target = TargetComponent.Target;
		// A relay pointing at itself would never end.
		if (target != null && target != this)
		{
			target.Vibrate(time);
		}
	}
}
