// Stand-in for the Leap Motion client's Controller and Device. No Leap service runs here: the
// controller never connects, lists no devices and fills every frame with no hands.
using System;
using System.Collections.Generic;

namespace Leap;

public class Controller : IDisposable
{
	public enum PolicyFlag
	{
		POLICY_DEFAULT,
		POLICY_OPTIMIZE_HMD
	}

	public bool IsServiceConnected => false;

	public List<Device> Devices { get; } = new List<Device>();

	/// <summary>
	/// Asks the service to track for the given mounting; with no service nothing changes.
	/// </summary>
	public void SetPolicy(PolicyFlag policy)
	{
	}

	/// <summary>
	/// Fills frame with the tracking data history frames back (0 is the newest). No device
	/// tracks anything, so the frame ends up with no hands.
	/// </summary>
	public void Frame(Frame frame, int history)
	{
		ArgumentNullException.ThrowIfNull(frame);
		frame.Hands.Clear();
	}

	public void StopConnection()
	{
	}

	public void Dispose()
	{
	}
}

public class Device
{
	public enum DeviceType
	{
		TYPE_INVALID
	}

	public DeviceType Type { get; set; }
}
