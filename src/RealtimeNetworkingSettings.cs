using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Which transports the sessions prefer, and whether sessions are looked for on the local network.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Networking")]
[Category("Hidden")]
public class RealtimeNetworkingSettings : SettingComponent<RealtimeNetworkingSettings>
{
	[SettingProperty]
	public readonly Sync<bool> PreferTCP;

	[SettingProperty]
	public readonly Sync<bool> PreferQUIC;

	[SettingProperty]
	public readonly Sync<bool> PreferSteamNetworking;

	[SettingProperty]
	public readonly Sync<bool> DisableLAN;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		PreferTCP.Value = false;
		PreferQUIC.Value = false;
		PreferSteamNetworking.Value = false;
		DisableLAN.Value = false;
	}
}
