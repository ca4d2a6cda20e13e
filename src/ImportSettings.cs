/*
 * Holds three synced preferences for what importing a website, world or session link does, and
 * writes their defaults each time the component wakes.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What importing a link to a website, a world or a session does.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Misc")]
[Category("Hidden")]
public class ImportSettings : SettingComponent<ImportSettings>
{
	[SettingProperty]
	public readonly Sync<OpenableUrlImportPreference> NetworkUrls;

	[SettingProperty]
	public readonly Sync<OpenableUrlImportPreference> WorldUrls;

	[SettingProperty]
	public readonly Sync<OpenableUrlImportPreference> SessionUrls;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		// Website links default to spawning the link itself, while world and session links default
		// to spawning an interface.
		NetworkUrls.Value = OpenableUrlImportPreference.SpawnUrl;
		WorldUrls.Value = OpenableUrlImportPreference.SpawnInterface;
		SessionUrls.Value = OpenableUrlImportPreference.SpawnInterface;
	}
}
