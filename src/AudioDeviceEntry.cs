namespace FenrefenEngine;

/// <summary>
/// An audio device in the user's order of preference, known by its device ID.
/// </summary>
public class AudioDeviceEntry : PriorityEntry<string>
{
	public readonly Sync<string> DeviceName;
}
