/*
 * Hidden Controls settings for laser smoothing: a base smoothing speed, the start and end angles,
 * exponent and speed multiplier of its modulation, a stick threshold from 0 to 1, and whether the
 * laser shows in desktop mode. OnAwake calls ResetToDefault, so each new instance starts from the
 * defaults rather than from unset values.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Smoothing of the interaction laser: its speed is modulated by the angle the laser moves through.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Controls")]
[Category("Hidden")]
public class LaserSettings : SettingComponent<LaserSettings>
{
	[SettingProperty]
	[Range(1f, 50f, "0.0")]
	public readonly Sync<float> SmoothSpeed;

	/// <summary>
	/// Each angle has its own 0 to 90 range, and the defaults place start (5) below end (30).
	/// </summary>
	[SettingProperty]
	[Range(0f, 90f, "0.0")]
	public readonly Sync<float> ModulateStartAngle;

	[SettingProperty]
	[Range(0f, 90f, "0.0")]
	public readonly Sync<float> ModulateEndAngle;

	[SettingProperty]
	[Range(0.1f, 4f, "0.00")]
	public readonly Sync<float> ModulateExponent;

	[SettingProperty]
	[Range(1f, 20f, "0.0")]
	public readonly Sync<float> ModulateSpeedMultiplier;

	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> StickThreshold;

	[SettingProperty]
	public readonly Sync<bool> ShowInDesktop;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		SmoothSpeed.Value = 10f;
		ModulateStartAngle.Value = 5f;
		ModulateEndAngle.Value = 30f;
		ModulateExponent.Value = 1f;
		ModulateSpeedMultiplier.Value = 4f;
		StickThreshold.Value = 0.5f;
		ShowInDesktop.Value = false;
	}
}
