using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The dash: whether its screens may be edited and their facets replaced.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("UserInterface")]
[Category("Hidden")]
public class DashSettings : SettingComponent<DashSettings>
{
	[SettingProperty]
	public readonly Sync<bool> AllowReplacingSettings;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		AllowReplacingSettings.Value = false;
	}
}
