namespace FenrefenEngine;

/// <summary>
/// Two-way link between fields and the audio system's default input and output devices: in
/// userspace an edit of a field selects the device, otherwise the fields follow the audio system.
/// </summary>
[Category(new string[] { "Audio/Utility" })]
public class AudioSettingSync : Component
{
	public readonly Sync<int> DefaultAudioInputDeviceIndex;

	public readonly Sync<int> DefaultAudioOutputDeviceIndex;

	private bool _initialized;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (World != Userspace.UserspaceWorld)
			return;
		// The first update always pulls, so a loaded value does not switch the devices.
		if (_initialized && DefaultAudioInputDeviceIndex.WasChanged)
			AudioSystem.DefaultAudioInputIndex = DefaultAudioInputDeviceIndex.Value;
		else
			DefaultAudioInputDeviceIndex.Value = AudioSystem.DefaultAudioInputIndex;
		if (_initialized && DefaultAudioOutputDeviceIndex.WasChanged)
			AudioSystem.DefaultAudioOutputIndex = DefaultAudioOutputDeviceIndex.Value;
		else
			DefaultAudioOutputDeviceIndex.Value = AudioSystem.DefaultAudioOutputIndex;
		DefaultAudioInputDeviceIndex.WasChanged = false;
		DefaultAudioOutputDeviceIndex.WasChanged = false;
		_initialized = true;
	}
}
