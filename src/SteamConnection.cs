/*
 * Represents one peer session over Steam networking sockets made of two P2P handles, with index 0
 * reported as the main link and index 1 as background. On the outbound side, Connect opens both
 * handles and status callbacks open the session once both report connected. On the inbound side, a
 * listener hands in accepted handles through AssignConnection. While the session is open, Update
 * drains the poll group through the manager's ExtractMessages back into MessageReceived, which
 * raises NewData. Close marks the session closed and unregisters it, and Dispose separately
 * releases the native handles and poll group.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using Elements.Core;
using Steamworks;

namespace FenrefenEngine;

public partial class SteamConnection : IConnection, IDisposable
{
	/// <summary>
	/// Closed is terminal: Close, AssignConnection and status callbacks all stop acting once it is
	/// reached.
	/// </summary>
	private enum State
	{
		Connecting,
		Open,
		Closed
	}

	private State state;

	private SteamNetworkManager manager;

	private CSteamID remoteId;

	private int remoteChannel;

	private string sessionId;

	private HSteamNetPollGroup pollGroup;

	/// <summary>
	/// These three arrays are indexed by channel, so channels 0 and 1 each own one handle, one
	/// connected flag and one reassembly state.
	/// </summary>
	private HSteamNetConnection[] connections;

	private bool[] connectionsConnected;
	
	private ReassemblyState[] reassemblyStates;

	/// <summary>
	/// The method-group delegates are stored once so every Update passes the same instances instead
	/// of creating new ones.
	/// </summary>
	private SteamNetworkManager.MessageHandler _messageHandler;

	private ReassemblyStateFetcher _reassemblyStateFetcher;

	private ConnectionFailureHandler _connectionFailureHandler;

	/// <summary>
	/// Sums the lengths of delivered payloads. It is reported as upload bytes on the authority side
	/// and as download bytes otherwise.
	/// </summary>
	private ulong receivedBytes;

	private SteamNetConnectionRealTimeStatus_t _lastMainStatus;

	private SteamNetConnectionRealTimeStatus_t _lastBackgroundStatus;

	public bool IsOpen => state == State.Open;

	public string FailReason { get; private set; }

	public SteamCloseReason CloseReason { get; private set; }

	public IPAddress IP => null;

	public Uri Address { get; internal set; }

	public string Identifier { get; private set; }

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;

	public event ConnectionEvent Connected;

	public event ConnectionEvent ConnectionFailed;

	public event ConnectionEvent Closed;

	public CSteamID RemoteId => remoteId;

	/// <summary>
	/// Creates its own poll group up front; handles join it later in Connect or AssignConnection.
	/// </summary>
	internal SteamConnection(CSteamID remoteId, int remoteChannel, string sessionId, SteamNetworkManager manager)
	{
		UniLog.Log($"Creating connection for remoteId: {remoteId}, channel: {remoteChannel}, sessionId: {sessionId}");
		this.remoteId = remoteId;
		this.remoteChannel = remoteChannel;
		this.sessionId = sessionId;
		this.manager = manager;
		Identifier = "Steam:" + remoteId.m_SteamID.ToString(CultureInfo.InvariantCulture);
		connections = new HSteamNetConnection[2];
		connectionsConnected = new bool[2];
		reassemblyStates = new ReassemblyState[2];
		pollGroup = SteamNetworkingSockets.CreatePollGroup();
		_messageHandler = MessageReceived;
		_reassemblyStateFetcher = GetReassemblyState;
		_connectionFailureHandler = ConnectionReceiveError;
	}

	/// <summary>
	/// Inbound path: refuses once the session has left Connecting or if that channel already has a
	/// handle. When both channels are filled, the state becomes Open directly without raising
	/// Connected.
	/// </summary>
	internal bool AssignConnection(HSteamNetConnection connection, int channel)
	{
		if (state != 0)
		{
			return false;
		}
		if (connectionsConnected[channel])
		{
			return false;
		}
		UniLog.Log($"Assigning Connection: {connection}, channel: {channel}");
		connections[channel] = connection;
		connectionsConnected[channel] = true;
		SteamNetworkingSockets.SetConnectionPollGroup(connection, pollGroup);
		if (AllConnected())
		{
			UniLog.Log($"All connections assigned, connection open for remoteID: {remoteId}, connections: {string.Join(", ", connections)}");
			state = State.Open;
		}
		return true;
	}

	/// <summary>
	/// The length of the caller's buffer caps how many messages one call drains. Any exception
	/// closes the session with UnhandledException instead of propagating.
	/// </summary>
	internal void Update(IntPtr[] buffer)
	{
		try
		{
			if (IsOpen)
			{
				int messageCount = SteamNetworkingSockets.ReceiveMessagesOnPollGroup(pollGroup, buffer, buffer.Length);
				SteamNetworkManager.ExtractMessages(messageCount, buffer, _messageHandler, _connectionFailureHandler, _reassemblyStateFetcher);
			}
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception updating SteamConnection:\n{ex}");
			Close(SteamCloseReason.UnhandledException);
		}
	}

	internal void UpdateStats()
	{
		if (IsOpen)
		{
			// No lane statuses are requested (lane count 0), so pLanes is only a placeholder.
			SteamNetConnectionRealTimeLaneStatus_t pLanes = default;
			SteamNetworkingSockets.GetConnectionRealTimeStatus(connections[0], ref _lastMainStatus, 0, ref pLanes);
			SteamNetworkingSockets.GetConnectionRealTimeStatus(connections[1], ref _lastBackgroundStatus, 0, ref pLanes);
			// Subscribers receive a delegate to apply to a User rather than the values themselves.
			// The authority gets the full statistic set; others get only their download total.
			this.StatsUpdated?.Invoke(this, delegate(User user)
			{
				if (user.World.IsAuthority)
				{
					user.Ping = _lastMainStatus.m_nPing;
					user.UploadedBytes = receivedBytes;
					user.QueuedMessages = _lastMainStatus.m_cbPendingReliable;
					user.SetNetworkStatistic("Protocol", "Steam");
					user.SetNetworkStatistic("MainQualityLocal", _lastMainStatus.m_flConnectionQualityLocal);
					user.SetNetworkStatistic("MainQualityRemote", _lastMainStatus.m_flConnectionQualityRemote);
					user.SetNetworkStatistic("MainPendingReliable", _lastMainStatus.m_cbPendingReliable);
					user.SetNetworkStatistic("MainPendingUnreliable", _lastMainStatus.m_cbPendingUnreliable);
					user.SetNetworkStatistic("MainOutRate", _lastMainStatus.m_flOutPacketsPerSec);
					user.SetNetworkStatistic("MainInRate", _lastMainStatus.m_flInPacketsPerSec);
					user.SetNetworkStatistic("BG_QualityLocal", _lastBackgroundStatus.m_flConnectionQualityLocal);
					user.SetNetworkStatistic("BG_QualityRemote", _lastBackgroundStatus.m_flConnectionQualityRemote);
					user.SetNetworkStatistic("BG_PendingReliable", _lastBackgroundStatus.m_cbPendingReliable);
					user.SetNetworkStatistic("BG_PendingUnreliable", _lastBackgroundStatus.m_cbPendingUnreliable);
					user.SetNetworkStatistic("BG_OutRate", _lastBackgroundStatus.m_flOutPacketsPerSec);
					user.SetNetworkStatistic("BG_InRate", _lastBackgroundStatus.m_flInPacketsPerSec);
					user.SetNetworkStatistic("Bandwidth", _lastMainStatus.m_nSendRateBytesPerSecond);
				}
				else
				{
					user.DownloadedBytes = receivedBytes;
				}
			});
		}
	}

	/// <summary>
	/// Returns a reference into reassemblyStates, so the caller's changes persist in the matching
	/// channel's slot between calls. A handle not owned here throws.
	/// </summary>
	internal ref ReassemblyState GetReassemblyState(HSteamNetConnection connection)
	{
		for (int i = 0; i < connections.Length; i++)
		{
			if (connection == connections[i])
			{
				return ref reassemblyStates[i];
			}
		}
		throw new Exception("Connection doesn't belong to this SteamConnection instance");
	}

	/// <summary>
	/// Receive errors on handles that belong to another session are ignored.
	/// </summary>
	private void ConnectionReceiveError(HSteamNetConnection connection)
	{
		for (int i = 0; i < connections.Length; i++)
		{
			if (connections[i] == connection)
			{
				Close(SteamCloseReason.ReceiveError);
				break;
			}
		}
	}

	/// <summary>
	/// Payloads that arrive before Open, or on an unknown handle, are dropped. The array is passed
	/// as both Data and ExtraData with NetworkManager.ReturnArray as the dispose callback, and the
	/// ulong length is cast to int.
	/// </summary>
	internal void MessageReceived(CSteamID steamId, HSteamNetConnection connection, byte[] data, ulong length)
	{
		if (IsOpen)
		{
			int channel = GetChannel(connection);
			if (channel < 0)
			{
				UniLog.Warning($"Invalid channel for SteamID {steamId}, Connection: {connection}, data size: {data.Length}");
			}
			else
			{
				receivedBytes += length;
				this.NewData?.Invoke(new RawInMessage(this, data, 0, (int)length, NetworkManager.ReturnArray, data));
			}
		}
	}

	/// <summary>
	/// State is checked outside the lock to skip locking on repeat closes, and again inside so that
	/// concurrent callers act only once. Closing from Connecting raises ConnectionFailed and then
	/// Closed; closing from Open raises only Closed.
	/// </summary>
	internal void Close(SteamCloseReason closeReason)
	{
		UniLog.Log($"Close Connection. State: {state}, Reason: {closeReason}");
		if (state == State.Closed)
		{
			return;
		}
		lock (manager.Lock)
		{
			if (state == State.Closed)
			{
				return;
			}
			bool wasOpen = state == State.Open;
			state = State.Closed;
			CloseReason = closeReason;
			manager.UnregisterConnection(this);
			if (!wasOpen)
			{
				FailReason = closeReason.ToString();
				this.ConnectionFailed?.Invoke(this);
			}
			this.Closed?.Invoke(this);
		}
	}

	/// <summary>
	/// Closes each remaining handle with CloseReason as its integer code and with lingering
	/// enabled, then destroys the poll group. Close does not release any of these.
	/// </summary>
	public void Dispose()
	{
		for (int i = 0; i < connections.Length; i++)
		{
			HSteamNetConnection hSteamNetConnection = connections[i];
			if (hSteamNetConnection != HSteamNetConnection.Invalid)
			{
				SteamNetworkingSockets.CloseConnection(hSteamNetConnection, (int)CloseReason, null, bEnableLinger: true);
				connections[i] = default(HSteamNetConnection);
			}
		}
		SteamNetworkingSockets.DestroyPollGroup(pollGroup);
		pollGroup = default(HSteamNetPollGroup);
	}

	/// <summary>
	/// Skips handles equal to HSteamNetConnection.Invalid; the listener uses this list to drop its
	/// map entries.
	/// </summary>
	internal IEnumerable<HSteamNetConnection> Connections
	{
		get
		{
			HSteamNetConnection[] array = connections;
			foreach (HSteamNetConnection hSteamNetConnection in array)
			{
				if (hSteamNetConnection != HSteamNetConnection.Invalid)
				{
					yield return hSteamNetConnection;
				}
			}
		}
	}

	/// <summary>
	/// Returns -1 when the handle is not one of this session's handles.
	/// </summary>
	internal int GetChannel(HSteamNetConnection connection)
	{
		if (connections == null)
		{
			return -1;
		}
		for (int i = 0; i < connections.Length; i++)
		{
			if (connections[i] == connection)
			{
				return i;
			}
		}
		return -1;
	}

	private bool AllConnected()
	{
		for (int i = 0; i < connectionsConnected.Length; i++)
		{
			if (!connectionsConnected[i])
			{
				return false;
			}
		}
		return true;
	}

	public void Close()
	{
		Close(SteamCloseReason.ClosedLocally);
	}

	/// <summary>
	/// Each channel is dialled at virtual port remoteChannel * 2 plus its index, so remoteChannel 3
	/// uses ports 6 and 7. Each handle joins this session's poll group and is registered with the
	/// manager.
	/// </summary>
	public void Connect(Action<LocaleString> statusCallback)
	{
		statusCallback(LocaleHelper.AsLocaleKey("World.Connection.SteamNetworkingSockets"));
		SteamNetworkingIdentity pIdentityRemote = default(SteamNetworkingIdentity);
		pIdentityRemote.SetSteamID64(remoteId.m_SteamID);
		lock (manager.Lock)
		{
			int basePort = remoteChannel * 2;
			for (int i = 0; i < 2; i++)
			{
				SteamNetworkingConfigValue_t[] config = manager.GetConfig(i);
				connections[i] = SteamNetworkingSockets.ConnectP2P(ref pIdentityRemote, basePort + i, config.Length, config);
				SteamNetworkingSockets.SetConnectionPollGroup(connections[i], pollGroup);
				manager.RegisterConnection(connections[i], this);
			}
		}
	}

	internal unsafe void Transmit(IntPtr data, uint count, bool reliable, bool background)
	{
		if (!IsOpen)
		{
			return;
		}
		// Large reliable payloads go out as a 4-byte header holding count, then chunks of at most
		// 524288 bytes. For example, 1,200,000 bytes becomes the header plus 524288, 524288 and
		// 151424. A failed send stops the rest. Unreliable payloads always go out in one call.
		if (SteamNetworkManager.NeedReassembly(count) & reliable)
		{
			// The header bytes are read straight from the count parameter's address, in machine
			// byte order.
			IntPtr header = new IntPtr(&count);
			if(!TransmitRaw(header, 4, true, background))
			{
				return;
			}
			uint remainingBytes = count;
			while (remainingBytes > 0)
			{
				uint toSend = MathX.Min(remainingBytes, (uint)524288);
				if (!TransmitRaw(data, toSend, reliable, background))
				{
					return;
				}
				data += (int)toSend;
				remainingBytes -= toSend;
			}
		}
		else
		{
			TransmitRaw(data, count, reliable, background);
		}
	}

	/// <summary>
	/// Outbound handshake: a Connected report on an already open session, or on a foreign handle,
	/// closes the session with ChannelMismatch. Otherwise the channel is marked, and once both
	/// channels are marked the session opens and raises Connected. Unlisted states are ignored.
	/// </summary>
	internal void ConnectionStatusChanged(ref SteamNetConnectionStatusChangedCallback_t info)
	{
		UniLog.Log($"Connection Status: {info.m_info.m_eState}, State: {state}, Connection: {info.m_hConn}, Remote Identity: {info.m_info.m_identityRemote.GetSteamID()}");
		if (state == State.Closed)
		{
			return;
		}
		switch (info.m_info.m_eState)
		{
		case ESteamNetworkingConnectionState.k_ESteamNetworkingConnectionState_Connected:
			if (state == State.Open)
			{
				Close(SteamCloseReason.ChannelMismatch);
				break;
			}
			int channel = GetChannel(info.m_hConn);
			if (channel < 0)
			{
				Close(SteamCloseReason.ChannelMismatch);
				break;
			}
			connectionsConnected[channel] = true;
			if (AllConnected())
			{
				state = State.Open;
				this.Connected?.Invoke(this);
			}
			break;
		case ESteamNetworkingConnectionState.k_ESteamNetworkingConnectionState_ClosedByPeer:
			Close(SteamCloseReason.ClosedRemotely);
			break;
		case ESteamNetworkingConnectionState.k_ESteamNetworkingConnectionState_ProblemDetectedLocally:
			UniLog.Log($"LocalProblem. EndReason: {info.m_info.m_eEndReason}, EndDebug: {info.m_info.m_szEndDebug}");
			Close(SteamCloseReason.LocalProblem);
			break;
		}
	}

	public override string ToString()
	{
		return $"Steam Connection. RemoteId: {remoteId}, State: {state}, Connections: {string.Join(", ", connections)}";
	}
}
