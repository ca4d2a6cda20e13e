// Stands in for CSCore's Core Audio device types (Windows multimedia devices). This machine has no
// Windows audio service, so no MMDevice is ever made: the enumerator lists no devices and has no
// default endpoint, and its change events never fire.
using System;
using System.Collections.Generic;

namespace CSCore.CoreAudioAPI;

public enum DataFlow
{
	Render,
	Capture,
	All
}

public enum Role
{
	Console,
	Multimedia,
	Communications
}

[Flags]
public enum DeviceState
{
	Active = 1,
	Disabled = 2,
	NotPresent = 4,
	UnPlugged = 8,
	All = 15
}

public enum AudioClientShareMode
{
	Shared,
	Exclusive
}

public class DeviceNotificationEventArgs : EventArgs
{
	public string DeviceId { get; }

	public DeviceNotificationEventArgs(string deviceId)
	{
		DeviceId = deviceId;
	}
}

public class MMDevice
{
	public string FriendlyName { get; }

	public string DeviceID { get; }

	public DataFlow DataFlow { get; }

	public WaveFormat DeviceFormat { get; }

	/// <summary>
	/// Set when the endpoint went away; no endpoint exists here to go away.
	/// </summary>
	public bool IsDisposed { get; }

	internal MMDevice(string friendlyName, string deviceID, DataFlow dataFlow, WaveFormat deviceFormat)
	{
		FriendlyName = friendlyName;
		DeviceID = deviceID;
		DataFlow = dataFlow;
		DeviceFormat = deviceFormat;
	}

	public override string ToString() => FriendlyName;
}

public class MMDeviceEnumerator
{
#pragma warning disable CS0067 // no audio service here sends device notifications
	public event EventHandler<DeviceNotificationEventArgs> DeviceAdded;

	public event EventHandler<DeviceNotificationEventArgs> DeviceRemoved;

	public event EventHandler<DeviceNotificationEventArgs> DevicePropertyChanged;

	public event EventHandler<DeviceNotificationEventArgs> DeviceStateChanged;

	public event EventHandler<DeviceNotificationEventArgs> DefaultDeviceChanged;
#pragma warning restore CS0067

	/// <summary>
	/// The default endpoint for the flow and role, or null when there is none (always, here).
	/// </summary>
	public static MMDevice TryGetDefaultAudioEndpoint(DataFlow dataFlow, Role role) => null;

	/// <summary>
	/// The endpoints of the flow in the given states: none on this machine.
	/// </summary>
	public static IEnumerable<MMDevice> EnumerateDevices(DataFlow dataFlow, DeviceState stateMask) => Array.Empty<MMDevice>();
}
