using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Volumes that help hearing: of other sounds while whispering, and while recording a voice message.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Audio")]
[Category("Hidden")]
public class AudioAccessibilitySettings : SettingComponent<AudioAccessibilitySettings>
{
	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> WhisperVolume;

	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> VoiceMessageVolume;

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		WhisperVolume.Value = 0.5f;
		VoiceMessageVolume.Value = 0.5f;
	}
}
