/*
 * Keeps a master volume, a mute switch and a volume for each sound group, each limited to 0 to 1.
 * It resolves the volume for a given group and resets everything to full and unmuted on awake.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Volume of everything and of each group of sounds.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Audio")]
[Category("Hidden")]
public class AudioVolumeSettings : SettingComponent<AudioVolumeSettings>
{
	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MasterVolume;

	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> SoundEffectVolume;

	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> MultimediaVolume;

	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> VoiceVolume;

	[SettingProperty]
	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> UI_Volume;

	[SettingProperty]
	public readonly Sync<bool> Mute;

	/// <summary>
	/// Mute takes priority: with Mute on this is 0 even when MasterVolume is 0.8, and the slider
	/// keeps 0.8 for when Mute goes off.
	/// </summary>
	public float ActualMasterVolume => Mute.Value ? 0f : MasterVolume.Value;

	public float GetVolume(AudioTypeGroup group)
	{
		// A group with no slider of its own, including any value not listed, gets 1 and is left
		// unscaled here.
		return group switch
		{
			AudioTypeGroup.SoundEffect => SoundEffectVolume.Value,
			AudioTypeGroup.Multimedia => MultimediaVolume.Value,
			AudioTypeGroup.Voice => VoiceVolume.Value,
			AudioTypeGroup.UI => UI_Volume.Value,
			_ => 1f,
		};
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		ResetToDefault();
	}

	public override void ResetToDefault()
	{
		MasterVolume.Value = 1f;
		SoundEffectVolume.Value = 1f;
		MultimediaVolume.Value = 1f;
		VoiceVolume.Value = 1f;
		UI_Volume.Value = 1f;
		Mute.Value = false;
	}
}
