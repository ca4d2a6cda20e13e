/*
 * A hidden Devices setting with a single angle, BodyHorizontalAngle, limited to -180 to 180 and
 * shown without decimals; awakening resets it to 0.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Full body tracking.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Devices")]
[Category("Hidden")]
public class FullBodyTrackingSettings : SettingComponent<FullBodyTrackingSettings>
{
	[SettingProperty]
	[Range(-180f, 180f, "0")]
	public readonly Sync<float> BodyHorizontalAngle;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		BodyHorizontalAngle.Value = 0f;
	}
}
