using System;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The online status after sign-in, and when the user is shown as away.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Profile")]
[Category("Hidden")]
public class OnlineStatusSettings : SettingComponent<OnlineStatusSettings>
{
	[SettingProperty]
	public readonly Sync<OnlineStatus> DefaultStatus;

	[SettingProperty]
	public readonly Sync<bool> RememberLastStatus;

	[SettingProperty]
	[Range(30f, 3600f, "0")]
	public readonly Sync<float> AutoAwayTimespan;

	/// <summary>
	/// Statuses older than this are not restored.
	/// </summary>
	public static readonly TimeSpan LAST_STATUS_LIFETIME = TimeSpan.FromDays(1);

	/// <summary>
	/// Whether the status saved at the time is restored rather than the default one: only when
	/// the last status is remembered, is recent enough, and was not offline.
	/// </summary>
	public bool UseLastStatus(OnlineStatus status, DateTime timestamp)
	{
		return RememberLastStatus.Value && status != OnlineStatus.Offline && DateTime.UtcNow - timestamp < LAST_STATUS_LIFETIME;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		DefaultStatus.Value = OnlineStatus.Online;
		RememberLastStatus.Value = true;
		AutoAwayTimespan.Value = 300f;
	}
}
