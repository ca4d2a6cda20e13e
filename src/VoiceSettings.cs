using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The user's voice: how the voice mode is changed.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Audio")]
[Category("Hidden")]
public class VoiceSettings : SettingComponent<VoiceSettings>
{
	[SettingProperty]
	public readonly Sync<bool> PushToTalk;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		PushToTalk.Value = false;
	}
}
