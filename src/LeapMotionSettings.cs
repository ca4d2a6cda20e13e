/*
 * A hidden Devices setting with one switch for the Leap Motion tracker; awakening resets it to
 * off, so the tracker stays off until it is turned on.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The Leap Motion hand tracker.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Devices")]
[Category("Hidden")]
public class LeapMotionSettings : SettingComponent<LeapMotionSettings>
{
	[SettingProperty]
	public readonly Sync<bool> LeapMotionEnabled;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		LeapMotionEnabled.Value = false;
	}
}
