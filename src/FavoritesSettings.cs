using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The user's favorites: whether the favorite home loads at sign-in.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Misc")]
[Category("Hidden")]
public class FavoritesSettings : SettingComponent<FavoritesSettings>
{
	[SettingProperty]
	public readonly Sync<bool> AutoLoadCloudHome;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		AutoLoadCloudHome.Value = true;
	}
}
