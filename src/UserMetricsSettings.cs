using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The user's body, for scaling avatars and tracking.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Profile")]
[Category("Hidden")]
public class UserMetricsSettings : SettingComponent<UserMetricsSettings>
{
	[SettingProperty]
	[Range(0.5f, 2.5f, "0.00")]
	public readonly Sync<float> UserHeight;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		UserHeight.Value = 1.75f;
	}
}
