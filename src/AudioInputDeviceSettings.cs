namespace FenrefenEngine;

/// <summary>
/// The microphones in the user's order of preference.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Audio")]
[Category("Hidden")]
public class AudioInputDeviceSettings : AudioDeviceSettings<AudioInputDeviceSettings>
{
	/// <summary>
	/// Makes the input at the index of the audio system's inputs the preferred one.
	/// </summary>
	public void SetPreferredDeviceIndex(int index)
	{
		AudioSystem audio = base.Engine.AudioSystem;
		if (index < 0 || index >= audio.AudioInputCount)
		{
			return;
		}
		AudioInput input = audio.AudioInputs[index];
		MakePreferred(DevicePriorities, input.DeviceID, input.Name.ToString());
	}
}
