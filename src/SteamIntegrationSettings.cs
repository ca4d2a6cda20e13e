/*
 * Holds three user settings for Steam rich presence, screenshot saving and forced Steam voice
 * during Remote Play. ResetToDefault sets their defaults: Full presence, screenshots saved, and
 * voice not forced. OnAwake applies these defaults on every wake.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What is shown on and saved to Steam.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Integrations")]
[Category("Hidden")]
public class SteamIntegrationSettings : SettingComponent<SteamIntegrationSettings>
{
	[SettingProperty]
	public readonly Sync<RichPresenceLevel> RichPresence;

	[SettingProperty]
	public readonly Sync<bool> SaveScreenshots;

	[SettingProperty]
	public readonly Sync<bool> ForceSteamVoiceOnRemotePlay;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		RichPresence.Value = RichPresenceLevel.Full;
		SaveScreenshots.Value = true;
		ForceSteamVoiceOnRemotePlay.Value = false;
	}
}
