/*
 * Opens a client-side LiteNetLib link to one host and turns its callbacks into IConnection events.
 * Connect checks the scheme, starts the client, starts a background loop that calls PollEvents and
 * sleeps one millisecond between calls, and then dials the host. After that, OnPeerConnected and
 * OnPeerDisconnected decide which of Connected, Closed or ConnectionFailed is raised. Received
 * payloads are wrapped together with their reader and handed to NewData, and each latency update
 * carries the running byte count into user stats. Dispose stops the loop and the client.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Elements.Core;
using LiteNetLib;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// A joiner's connection to a session's LNL listener over its own LiteNetLib client, polled on a
/// thread of its own. Direct addresses (lnl://host:port) connect straight; relayed ones
/// (lnl-nat://) are not reachable without a relay node and fail.
/// </summary>
public class LNL_Connection : IConnection, INetEventListener
{
	private readonly string _appId;

	private readonly NetManager _client;

	private readonly IPAddress _bindIP;

	private Thread _pollThread;

	/// <summary>
	/// Volatile because Poll reads it on its own thread, while the disconnect callback and Dispose
	/// clear it.
	/// </summary>
	private volatile bool _running;

	/// <summary>
	/// Set once the peer connects and never cleared, so any later disconnect reports Closed instead
	/// of ConnectionFailed.
	/// </summary>
	private bool _connected;

	/// <summary>
	/// Counts payload bytes only (UserDataSize); the total is passed to every stats update.
	/// </summary>
	private ulong _receivedBytes;

	public NetPeer Peer { get; private set; }

	/// <summary>
	/// The relay the connection goes through; null for a direct one.
	/// </summary>
	public string RelayName { get; private set; }

	public World World { get; private set; }

	public bool IsOpen => Peer?.ConnectionState == ConnectionState.Connected;

	public string FailReason { get; private set; }

	public IPAddress IP => Peer?.Address;

	public Uri Address { get; private set; }

	public string Identifier => Address.ToString();

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;

	public event ConnectionEvent Connected;

	public event ConnectionEvent ConnectionFailed;

	public event ConnectionEvent Closed;

	public LNL_Connection(string appId, Uri address, World world, LNLConfig config, bool dontRoute, IPAddress bindIP)
	{
		_appId = appId;
		Address = address;
		World = world;
		_bindIP = bindIP ?? IPAddress.Any;
		// AutoRecycle is off, so every packet reader must be recycled by whatever ends up holding
		// it. DisconnectTimeout is in milliseconds, so 15 seconds.
		_client = new NetManager(this)
		{
			UnsyncedEvents = true,
			DisconnectTimeout = 15000,
			ChannelsCount = 2,
			AutoRecycle = false,
			EnableStatistics = true,
			DontRoute = dontRoute
		};
	}

	public void Connect(Action<LocaleString> statusCallback)
	{
		// Any scheme other than lnl fails here, before the client or the poll thread is started.
		if (Address.Scheme != "lnl")
		{
			Fail("No relay for " + Address.Scheme);
			return;
		}
		// Binds the given IPv4 address (any address by default) and any IPv6 address on port 0, so
		// the system picks a free port.
		if (!_client.Start(_bindIP, IPAddress.IPv6Any, 0))
		{
			Fail("Could not bind to " + _bindIP);
			return;
		}
		_running = true;
		_pollThread = new Thread(Poll)
		{
			IsBackground = true,
			Name = "LNL Connection " + Address
		};
		_pollThread.Start();
		statusCallback?.Invoke(("World.Connection.LNL.Connecting").AsLocaleKey());
		// Peer first holds the pending peer and is set again in OnPeerConnected; IsOpen stays
		// false until that peer's state is Connected.
		Peer = _client.Connect(Address.Host, Address.Port, _appId);
	}

	private void Poll()
	{
		while (_running)
		{
			_client.PollEvents();
			Thread.Sleep(1);
		}
	}

	private void Fail(string reason)
	{
		FailReason = reason;
		ConnectionFailed?.Invoke(this);
	}

	public void OnPeerConnected(NetPeer peer)
	{
		Peer = peer;
		_connected = true;
		Connected?.Invoke(this);
	}

	public void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo)
	{
		_running = false;
		// Keeps a reason set earlier, such as "Closed" from Close, and falls back to the library's
		// disconnect reason only when none was set.
		FailReason ??= disconnectInfo.Reason.ToString();
		if (_connected)
		{
			Closed?.Invoke(this);
		}
		else
		{
			ConnectionFailed?.Invoke(this);
		}
	}

	public void OnNetworkError(IPEndPoint endPoint, SocketError socketError)
	{
		UniLog.Log($"LNL_Connection NetworkError, endPoint: {endPoint}, socketError: {socketError}");
	}

	public void OnNetworkReceive(NetPeer peer, NetPacketReader reader, byte channelNumber, DeliveryMethod deliveryMethod)
	{
		_receivedBytes += (ulong)reader.UserDataSize;
		// The reader is not recycled here; it travels with the message together with
		// LNL_Implementer.DisposeMethod.
		NewData?.Invoke(new RawInMessage(this, reader.RawData, reader.UserDataOffset, reader.UserDataSize, LNL_Implementer.DisposeMethod, reader));
	}

	public void OnNetworkReceiveUnconnected(IPEndPoint remoteEndPoint, NetPacketReader reader, UnconnectedMessageType messageType)
	{
		// Unconnected packets are not used, and with AutoRecycle off the reader has to be returned
		// here.
		reader.Recycle();
	}

	public void OnNetworkLatencyUpdate(NetPeer peer, int latency)
	{
		StatsUpdated?.Invoke(this, delegate(User user)
		{
			LNL_Implementer.UpdateUserStats(peer, this, latency, _receivedBytes, user);
		});
	}

	public void OnConnectionRequest(ConnectionRequest request)
	{
		// This side only dials out, so every incoming connection request is refused.
		request.Reject();
	}

	public void Close()
	{
		// The reason is set before disconnecting so that OnPeerDisconnected keeps it; with no peer
		// yet, only the reason changes.
		FailReason ??= "Closed";
		Peer?.Disconnect();
	}

	public void Dispose()
	{
		_running = false;
		_client.Stop();
	}

	public override string ToString() => $"LNL_Connection {Address}";
}
