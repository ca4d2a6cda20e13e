using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Whose nameplates are shown, and whether avatars may replace the default ones.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("UserInterface")]
[Category("Hidden")]
public class NamePlateSettings : SettingComponent<NamePlateSettings>
{
	[SettingProperty]
	public readonly Sync<NameplateVisibility> NameplateVisibility;

	[SettingProperty]
	public readonly Sync<bool> UseCustomNameplates;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		NameplateVisibility.Value = FenrefenEngine.NameplateVisibility.All;
		UseCustomNameplates.Value = true;
	}
}
