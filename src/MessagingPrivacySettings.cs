/*
 * Holds one synced privacy setting, whether read status is withheld, and sets it back to false
 * whenever the component wakes.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What others learn from the user's messaging.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Privacy")]
[Category("Hidden")]
public class MessagingPrivacySettings : SettingComponent<MessagingPrivacySettings>
{
	[SettingProperty]
	public readonly Sync<bool> DoNotSendReadStatus;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		DoNotSendReadStatus.Value = false;
	}
}
