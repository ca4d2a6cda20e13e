using System;

namespace FenrefenEngine;

/// <summary>
/// The speakers and headphones in the user's order of preference, and apart from them the
/// devices preferred for streaming.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Audio")]
[Category("Hidden")]
public class AudioOutputDeviceSettings : AudioDeviceSettings<AudioOutputDeviceSettings>
{
	public readonly SyncList<AudioDeviceEntry> StreamingDevicePriorities;

	public AudioDeviceEntry FindStreamingPreferredDevice(Predicate<AudioDeviceEntry> filter)
	{
		return FindPreferred(StreamingDevicePriorities, filter);
	}

	/// <summary>
	/// Makes the output at the index of the audio system's outputs the preferred one.
	/// </summary>
	public void SetPreferredDeviceIndex(int index)
	{
		SetPreferred(DevicePriorities, index);
	}

	public void SetPreferredStreamingDeviceIndex(int index)
	{
		SetPreferred(StreamingDevicePriorities, index);
	}

	private void SetPreferred(SyncList<AudioDeviceEntry> list, int index)
	{
		AudioSystem audio = base.Engine.AudioSystem;
		if (index < 0 || index >= audio.AudioOutputCount)
		{
			return;
		}
		AudioOutputDriver output = audio.AudioOutputs[index];
		MakePreferred(list, output.DeviceID, output.Name);
	}
}
