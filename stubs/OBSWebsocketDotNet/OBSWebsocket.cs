// Stand-in for OBSWebsocketDotNet's OBSWebsocket client. No OBS instance is reachable here: a
// connection attempt ends in Disconnected, as when nothing listens at the address, and requests
// fail as they do on a client that is not connected.
using System;
using System.Threading.Tasks;
using OBSWebsocketDotNet.Communication;
using OBSWebsocketDotNet.Types;
using OBSWebsocketDotNet.Types.Events;

namespace OBSWebsocketDotNet;

public class OBSWebsocket
{
	/// <summary>
	/// How long a request waits for OBS to answer.
	/// </summary>
	public TimeSpan WSTimeout { get; set; } = TimeSpan.FromSeconds(10.0);

	// Never connected, so these events never fire and their handlers need not be kept.
	public event EventHandler Connected { add { } remove { } }

	public event EventHandler<ObsDisconnectionInfo> Disconnected;

	public event EventHandler<StreamStateChangedEventArgs> StreamStateChanged { add { } remove { } }

	public event EventHandler<RecordStateChangedEventArgs> RecordStateChanged { add { } remove { } }

	/// <summary>
	/// Returns at once; the outcome arrives as an event from another thread. Here it is always
	/// Disconnected, since there is no OBS to connect to.
	/// </summary>
	public void ConnectAsync(string url, string password)
	{
		ArgumentException.ThrowIfNullOrEmpty(url);
		Task.Run(() => Disconnected?.Invoke(this, new ObsDisconnectionInfo(ObsCloseCodes.UnknownReason, "Could not connect to OBS at " + url)));
	}

	public void Disconnect()
	{
	}

	public OutputStatus GetStreamStatus() => throw NotConnected();

	public RecordingStatus GetRecordStatus() => throw NotConnected();

	public ObsStats GetStats() => throw NotConnected();

	public void ToggleStream() => throw NotConnected();

	public void ToggleRecord() => throw NotConnected();

	private static InvalidOperationException NotConnected() => new InvalidOperationException("Not connected to OBS");
}
