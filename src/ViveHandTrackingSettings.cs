/*
 * A device setting with one synced flag for Vive hand tracking, which both awake and reset set to
 * false.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Vive hand tracking.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Devices")]
[Category("Hidden")]
public class ViveHandTrackingSettings : SettingComponent<ViveHandTrackingSettings>
{
	[SettingProperty]
	public readonly Sync<bool> ViveHandTrackingEnabled;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		ViveHandTrackingEnabled.Value = false;
	}
}
