/*
 * Hosts a world session on Steam by opening two P2P listen sockets, one per channel, and grouping
 * each remote Steam ID's inbound handles into a SteamConnection. ConnectionStatusChanged handles
 * acceptance: a handle is accepted only if its session takes it, and it then moves onto the
 * listener's poll group. Update drains that group and routes each payload by sender Steam ID to
 * its session, and the session's events are relayed outward. Close shuts down all sessions under
 * the manager's lock, while Dispose releases the listen sockets and poll group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using Steamworks;

namespace FenrefenEngine;

public class SteamListener : IListener, IDisposable
{
	/// <summary>
	/// connectionMap finds a session by native handle, for reassembly and receive errors.
	/// connections finds it by remote Steam ID, for payloads and status changes.
	/// </summary>
	private Dictionary<HSteamNetConnection, SteamConnection> connectionMap = new Dictionary<HSteamNetConnection, SteamConnection>();

	private Dictionary<CSteamID, SteamConnection> connections = new Dictionary<CSteamID, SteamConnection>();

	private Uri _globalUri;

	private CSteamID hostUser;

	private SteamNetworkManager manager;

	private World world;

	private string sessionId;

	private HSteamListenSocket[] listeners;

	private HSteamNetPollGroup pollGroup;

	private SteamNetworkManager.MessageHandler _messageHandler;

	private ReassemblyStateFetcher _reassemblyStateFetcher;

	private ConnectionFailureHandler _connectionFailureHandler;

	/// <summary>
	/// Returned for handles with no session, so reassembly still has a slot; it starts with an
	/// empty buffer and -1 counters.
	/// </summary>
	private ReassemblyState _dummyState;

	public bool IsActive { get; private set; }

	public IEnumerable<Uri> LocalUris => Enumerable.Empty<Uri>();

	public bool GlobalUrisReady => _globalUri != null;

	public IEnumerable<Uri> GlobalUris
	{
		get
		{
			if (_globalUri != null)
			{
				yield return _globalUri;
			}
		}
	}

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;

	/// <summary>
	/// Listen sockets use virtual ports channel * 2 and channel * 2 + 1, the same ports
	/// SteamConnection.Connect dials; channel 2 listens on 4 and 5.
	/// </summary>
	internal SteamListener(CSteamID hostUser, int channel, World world, SteamNetworkManager manager)
	{
		this.hostUser = hostUser;
		this.world = world;
		sessionId = world.SessionId;
		this.manager = manager;
		UniLog.Log($"Creating Listener for host SteamID {hostUser}, channel: {channel}, sessionId: {sessionId}");
		listeners = new HSteamListenSocket[2];
		int basePort = channel * 2;
		for (int i = 0; i < listeners.Length; i++)
		{
			SteamNetworkingConfigValue_t[] config = manager.GetConfig(i);
			listeners[i] = SteamNetworkingSockets.CreateListenSocketP2P(basePort + i, config.Length, config);
			manager.RegisterListener(listeners[i], this);
		}
		pollGroup = SteamNetworkingSockets.CreatePollGroup();
		_messageHandler = MessageReceived;
		_reassemblyStateFetcher = GetReassemblyState;
		_connectionFailureHandler = ConnectionReceiveError;
		_globalUri = manager.GenerateUri(hostUser, channel, world.SessionId);
		IsActive = true;
		_dummyState.buffer = Array.Empty<byte>();
		_dummyState.expectingBytes = -1;
		_dummyState.receivedBytes = -1;
	}

	internal void Update(IntPtr[] buffer)
	{
		try
		{
			if (IsActive)
			{
				int messageCount = SteamNetworkingSockets.ReceiveMessagesOnPollGroup(pollGroup, buffer, buffer.Length);
				SteamNetworkManager.ExtractMessages(messageCount, buffer, _messageHandler, _connectionFailureHandler, _reassemblyStateFetcher);
			}
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception updating SteamListener:\n{ex}");
			// Any exception while draining shuts the whole listener down.
			Close();
		}
	}

	internal void UpdateStats()
	{
		if (!IsActive)
		{
			return;
		}
		// Each session raises StatsUpdated, which Connection_StatsUpdated relays to this
		// listener's subscribers.
		foreach (KeyValuePair<CSteamID, SteamConnection> connection in connections)
		{
			connection.Value.UpdateStats();
		}
	}

	internal IEnumerable<HSteamListenSocket> Listeners
	{
		get
		{
			HSteamListenSocket[] array = listeners;
			foreach (HSteamListenSocket hSteamListenSocket in array)
			{
				if (hSteamListenSocket != HSteamListenSocket.Invalid)
				{
					yield return hSteamListenSocket;
				}
			}
		}
	}

	private ref ReassemblyState GetReassemblyState(HSteamNetConnection connection)
	{
		if (connectionMap.TryGetValue(connection, out var value))
		{
			return ref value.GetReassemblyState(connection);
		}
		return ref _dummyState;
	}

	private void ConnectionReceiveError(HSteamNetConnection connection)
	{
		if (connectionMap.TryGetValue(connection, out var value))
		{
			value.Close(SteamCloseReason.ReceiveError);
		}
	}

	/// <summary>
	/// Payloads are dropped after Close or when the sender's Steam ID has no session.
	/// </summary>
	private void MessageReceived(CSteamID steamId, HSteamNetConnection connection, byte[] data, ulong length)
	{
		if (IsActive && connections.TryGetValue(steamId, out var value))
		{
			value.MessageReceived(steamId, connection, data, length);
		}
	}

	/// <summary>
	/// The sessions are copied first because each Close raises Closed, and Connection_Closed
	/// removes that entry from connections while the loop runs.
	/// </summary>
	public void Close()
	{
		lock (manager.Lock)
		{
			if (IsActive)
			{
				IsActive = false;
				List<SteamConnection> list = new List<SteamConnection>();
				list.AddRange(connections.Values);
				foreach (SteamConnection item in list)
				{
					item.Close(SteamCloseReason.ClosedLocally);
				}
				connections.Clear();
				connectionMap.Clear();
				manager.UnregisterListener(this);
			}
		}
	}

	public void GlobalAnnounceRefresh()
	{
	}

	internal void ConnectionStatusChanged(ref SteamNetConnectionStatusChangedCallback_t info)
	{
		if (!IsActive)
		{
			return;
		}
		CSteamID sourceSteamId = info.m_info.m_identityRemote.GetSteamID();
		// linkIndex is the channel of the listen socket the handle arrived on, or -1 if the socket
		// is not one of this listener's.
		int linkIndex = GetChannel(info.m_info.m_hListenSocket);
		UniLog.Log($"Listener Status: {info.m_info.m_eState}, Connection: {info.m_hConn}, Remote Identity: {info.m_info.m_identityRemote.GetSteamID()}");
		switch (info.m_info.m_eState)
		{
		case ESteamNetworkingConnectionState.k_ESteamNetworkingConnectionState_Connecting:
		{
			bool accepted = false;
			if (linkIndex >= 0)
			{
				// The first handle from a Steam ID creates the session; a later one reuses it.
				if (!connections.TryGetValue(sourceSteamId, out var value))
				{
					value = new SteamConnection(sourceSteamId, linkIndex, sessionId, manager);
					value.NewData += Connection_NewData;
					value.Closed += Connection_Closed;
					value.ConnectionFailed += Connection_ConnectionFailed;
					value.StatsUpdated += Connection_StatsUpdated;
					connections.Add(sourceSteamId, value);
				}
				// AssignConnection refuses a second handle on the same channel, or any handle once
				// the session is no longer Connecting.
				accepted = value.AssignConnection(info.m_hConn, linkIndex);
				if (accepted)
				{
					connectionMap.Add(info.m_hConn, value);
				}
			}
			if (accepted)
			{
				SteamNetworkingSockets.AcceptConnection(info.m_hConn);
				// This replaces the session's own poll group, set in AssignConnection, so the
				// handle's messages are drained by this listener's Update.
				SteamNetworkingSockets.SetConnectionPollGroup(info.m_hConn, pollGroup);
			}
			else
			{
				// A rejected handle also closes any existing session for that Steam ID, and the
				// handle itself is closed without lingering.
				CloseConnection(sourceSteamId, SteamCloseReason.ChannelMismatch);
				SteamNetworkingSockets.CloseConnection(info.m_hConn, 4, null, bEnableLinger: false);
			}
			break;
		}
		case ESteamNetworkingConnectionState.k_ESteamNetworkingConnectionState_ClosedByPeer:
			CloseConnection(sourceSteamId, SteamCloseReason.ClosedRemotely);
			break;
		case ESteamNetworkingConnectionState.k_ESteamNetworkingConnectionState_ProblemDetectedLocally:
			CloseConnection(sourceSteamId, SteamCloseReason.LocalProblem);
			break;
		}
	}

	private void CloseConnection(CSteamID steamId, SteamCloseReason closeReason)
	{
		if (connections.TryGetValue(steamId, out var value))
		{
			value.Close(closeReason);
		}
	}

	private void Connection_StatsUpdated(IConnection connection, Action<User> setStats)
	{
		this.StatsUpdated?.Invoke(connection, setStats);
	}

	private void Connection_ConnectionFailed(IConnection connection)
	{
	}

	/// <summary>
	/// Removing the session's handles and Steam ID makes later callbacks or payloads for it find no
	/// session.
	/// </summary>
	private void Connection_Closed(IConnection connection)
	{
		SteamConnection steamConnection = (SteamConnection)connection;
		lock (manager.Lock)
		{
			connection.NewData -= Connection_NewData;
			connection.Closed -= Connection_Closed;
			connection.ConnectionFailed -= Connection_ConnectionFailed;
			connection.StatsUpdated -= Connection_StatsUpdated;
			foreach (HSteamNetConnection handle in steamConnection.Connections)
			{
				connectionMap.Remove(handle);
			}
			connections.Remove(steamConnection.RemoteId);
		}
	}

	private void Connection_NewData(RawInMessage rawMessage)
	{
		this.NewData?.Invoke(rawMessage);
	}

	/// <summary>
	/// Does not close sessions; Close does that.
	/// </summary>
	public void Dispose()
	{
		for (int i = 0; i < listeners.Length; i++)
		{
			SteamNetworkingSockets.CloseListenSocket(listeners[i]);
			listeners[i] = default(HSteamListenSocket);
		}
		SteamNetworkingSockets.DestroyPollGroup(pollGroup);
		pollGroup = default(HSteamNetPollGroup);
	}

	/// <summary>
	/// Returns -1 when the socket is not one of this listener's.
	/// </summary>
	private int GetChannel(HSteamListenSocket listener)
	{
		if (listeners == null)
		{
			return -1;
		}
		for (int i = 0; i < listeners.Length; i++)
		{
			if (listeners[i] == listener)
			{
				return i;
			}
		}
		return -1;
	}
}
