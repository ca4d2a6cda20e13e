// Stand-in for OBSWebsocketDotNet's data types: disconnection info, output states, stream and
// recording status, statistics, and the state change event arguments.
using System;

namespace OBSWebsocketDotNet.Communication
{
	public enum ObsCloseCodes
	{
		UnknownReason,
		AuthenticationFailed
	}

	public class ObsDisconnectionInfo
	{
		public ObsCloseCodes ObsCloseCode { get; }

		public string DisconnectReason { get; }

		public ObsDisconnectionInfo(ObsCloseCodes closeCode, string reason)
		{
			ObsCloseCode = closeCode;
			DisconnectReason = reason;
		}
	}
}

namespace OBSWebsocketDotNet.Types
{
	public enum OutputState
	{
		OBS_WEBSOCKET_OUTPUT_STARTING,
		OBS_WEBSOCKET_OUTPUT_STARTED,
		OBS_WEBSOCKET_OUTPUT_STOPPING,
		OBS_WEBSOCKET_OUTPUT_STOPPED,
		OBS_WEBSOCKET_OUTPUT_RECONNECTING,
		OBS_WEBSOCKET_OUTPUT_RECONNECTED
	}

	/// <summary>
	/// A stream output's status. Durations are in milliseconds.
	/// </summary>
	public class OutputStatus
	{
		public bool IsActive { get; set; }

		public long Duration { get; set; }

		public long BytesSent { get; set; }

		public int SkippedFrames { get; set; }
	}

	public class RecordingStatus
	{
		public bool IsRecording { get; set; }

		/// <summary>
		/// In milliseconds.
		/// </summary>
		public long RecordingDuration { get; set; }
	}

	public class ObsStats
	{
		public double FPS { get; set; }
	}

	/// <summary>
	/// The new state of an output, and whether that state counts as running.
	/// </summary>
	public class OutputStateChanged
	{
		public bool IsActive { get; set; }

		public OutputState State { get; set; }
	}
}

namespace OBSWebsocketDotNet.Types.Events
{
	public class StreamStateChangedEventArgs : EventArgs
	{
		public OutputStateChanged OutputState { get; set; }
	}

	public class RecordStateChangedEventArgs : EventArgs
	{
		public OutputStateChanged OutputState { get; set; }
	}
}
