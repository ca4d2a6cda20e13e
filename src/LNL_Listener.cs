/*
 * Hosts a world over LiteNetLib: it starts a NetManager on an address and port, accepts peers that
 * present the AppId key, wraps each in an LNL_Peer, and raises NewData for packets and
 * StatsUpdated for latency. A listener on the wildcard address advertises a lnl-nat URI through a
 * bridge node by NAT introduction. One bound to a specific IP advertises a direct lnl URI and
 * answers poke requests by sending unconnected messages. With UnsyncedEvents on, the callbacks run
 * on LiteNetLib's own thread. Close frees a port taken from the configured range and stops the
 * server.
 */
using System;
using System.Buffers;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LiteNetLib;
using LiteNetLib.Utils;
using SkyFrost.Base;
using Elements.Core;
using System.Collections.Generic;

namespace FenrefenEngine;

public class LNL_Listener : IListener, IDisposable, INetEventListener, INatPunchListener
{
	private World? _world;

	private NetManager? _server;

	private NetworkNodeManager? _nodeManager;

	private NetworkNodeInfo? _natPunchthrough;

	public readonly string AppId;

	/// <summary>
	/// Set only after the server starts successfully; volatile because other threads read it
	/// through IsInitialized.
	/// </summary>
	private volatile bool initialized;
	/// <summary>
	/// Non-null only when the port came from the config range, so Close knows to free it.
	/// </summary>
	private PortRange? _portRange;
	/// <summary>
	/// Filled by OnPeerConnected and emptied by OnPeerDisconnected; packets from peers missing here
	/// are ignored.
	/// </summary>
	private Dictionary<NetPeer, LNL_Peer> _peers = new Dictionary<NetPeer, LNL_Peer>();
	private readonly IPAddress _bindIP;
	private string? _pokeConnectionUrl;


	public bool IsActive => _server.IsRunning;

	public ushort? Port => (ushort?)_server?.LocalPort;

	public bool IsInitialized => initialized;

	/// <summary>
	/// True unless the listener was constructed with the IPAddress.Any instance; the comparison is
	/// by reference.
	/// </summary>
	public bool BoundToSpecificIP => _bindIP != IPAddress.Any;

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;

	public LNL_Listener(string appId, ushort port, IPAddress bindIP, World world, LNLConfig? config)
	{
		AppId = appId;
		_world = world;
		_bindIP = bindIP;
		// A listener bound to a specific address gets IPv6None, so only the wildcard listener uses
		// the IPv6 any-address.
		var bindIPv6 = BoundToSpecificIP ? IPAddress.IPv6None : IPAddress.IPv6Any;
		_server = new NetManager((INetEventListener)this);
		_server.UseNativeSockets = LNL_Implementer.USE_NATIVE_SOCKETS;
		_server.UpdateTime = LNL_Implementer.GetUpdateTime(world.Engine.Platform);
		// Callbacks run directly on the network thread instead of waiting for PollEvents.
		_server.UnsyncedEvents = true;
		_server.DisconnectTimeout = 15000;
		_server.ChannelsCount = 2;
		// Readers stay valid after OnNetworkReceive returns; LNL_Implementer.DisposeMethod
		// recycles them later.
		_server.AutoRecycle = false;
		_server.EnableStatistics = true;
		// Unconnected messages carry the poke packets and the NAT introduction reply.
		_server.UnconnectedMessagesEnabled = true;
		_server.NatPunchEnabled = true;
		_server.NatPunchModule.Init(this);
		_server.NatPunchModule.UnsyncedEvents = true;
		_server.AllowPeerAddressChange = true;

		bool success = false;
		// The port is chosen in this order: an explicit nonzero port, then each candidate from the
		// config range, otherwise 0 so the OS picks one.
		if (port != 0)
		{
			success = _server.Start(bindIP, bindIPv6, port);
		}
		else if (config?.Ports != null)
		{
			_portRange = config.Ports;
			// The lambda tells the range whether Start succeeded on candidate a.
			success = _portRange.Try(a =>
			{
				var r = _server.Start(bindIP, bindIPv6, a);
				UniLog.Log($"Attempting LNL Server start at {bindIP}:{a}. Success: {r}");
				return r;
			});
		}
		else
		{
			success = _server.Start(bindIP, bindIPv6, 0);
		}

		if (success)
		{
			UniLog.Log($"LNL Listener for {world}, running on {bindIP}, port {_server.LocalPort}");
			initialized = true;
		}
		else
		{
			string themPorts = port == 0 ? "Any Port" : port.ToString();
			if (_portRange != null) themPorts = _portRange.ToString();
			UniLog.Error($"Failed to start LNL Listener for on {bindIP}, on port: {themPorts}, {world}", stackTrace: true);
		}

		_nodeManager = world.Engine.Cloud.NetworkNodes as NetworkNodeManager;
		// Only a listener bound to a specific IP, inside a universe, with a NetworkNodeManager and
		// a local URI listens for pokes.
		if (BoundToSpecificIP && world.Engine.InUniverse && _nodeManager is not null && LocalUris.Any())
		{
			_pokeConnectionUrl = LocalUris.First().ToString();
			Task.Run(async () =>
			{
				UniLog.Log("Listening for LNL session pokes for " + _pokeConnectionUrl);
				await _nodeManager.ListenForLNLPokeRequests(_pokeConnectionUrl).ConfigureAwait(continueOnCapturedContext: false);
				// The handler is attached only after ListenForLNLPokeRequests has completed.
				_nodeManager.OnLNLPokeRequested += OnLNLPokeRequested;
			});
		}
	}

	/// <summary>
	/// Every such listener gets the same event, so the URL check filters out requests meant for
	/// other listeners.
	/// </summary>
	void OnLNLPokeRequested(string connectionUrl, string targetAddress, int targetPort)
	{
		if (!IsActive) return;
		// Make sure it's for us
		if (_pokeConnectionUrl != connectionUrl) return;

		UniLog.Log($"LNL Poke requested for {connectionUrl} to {targetAddress}:{targetPort}");

		Task.Run(async () =>
		{
			try
			{
				NetDataWriter writer = new();
				writer.Put("LNL poke from: " + connectionUrl);
				// Sends the same message 10 times, 250 ms apart, which takes about 2.5 seconds in
				// total.
				for (var i = 0; i < 10; i++)
				{
					UniLog.Log($"LNL Poking {targetAddress}:{targetPort} for session {connectionUrl}");
					_server.SendUnconnectedMessage(writer, targetAddress, targetPort);
					await Task.Delay(TimeSpan.FromMilliseconds(250));
				}
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception running LNL poke:\n{ex}", stackTrace: false);
			}
		});
	}

	public void Close()
	{
		// Does nothing once the server has stopped, so calling Close or Dispose again is harmless.
		if (_server.IsRunning)
		{
			if (_portRange != null)
			{
				UniLog.Log($"LNL Listener using port:{_server.LocalPort} has closed. Marking port as Free.");
				_portRange?.Free(_server.LocalPort);
			}
			_server.Stop();
			_world = null;
		}
	}

	public void OnPeerConnected(NetPeer peer)
	{
		UniLog.Log("Peer Connected: " + peer);
		LNL_Peer lnlPeer = new LNL_Peer(_server, peer);
		// Dictionary.Add throws if the same NetPeer is already registered.
		_peers.Add(peer, lnlPeer);
	}

	public void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo)
	{
		UniLog.Log($"Peer Disconnected: {peer}, reason: {disconnectInfo.Reason}, socketErrorCode: {disconnectInfo.SocketErrorCode}");
		if (_peers.TryGetValue(peer, out var value))
		{
			// The LNL_Peer is told it closed before it is removed, so the caller still sees it as
			// known.
			value.InformClosed();
			_peers.Remove(peer);
		}
	}

	public void OnNetworkError(IPEndPoint endPoint, SocketError socketError)
	{
		UniLog.Log($"LNL_Listener NetworkError, endPoint: {endPoint}, socketError: {socketError}");
	}

	public void OnNetworkReceive(NetPeer peer, NetPacketReader reader, byte channelNumber, DeliveryMethod deliveryMethod)
	{
		if (_peers.TryGetValue(peer, out var value))
		{
			// The message points into the reader's buffer by offset and size and carries the
			// reader itself, so the buffer must not be recycled until the message is disposed.
			RawInMessage rawInMessage = new RawInMessage(value, reader.RawData, reader.UserDataOffset, reader.UserDataSize, LNL_Implementer.DisposeMethod, reader);
			value.InformOfNewData(rawInMessage);
			this.NewData?.Invoke(rawInMessage);
		}
	}

	public void OnNetworkReceiveUnconnected(IPEndPoint remoteEndPoint, NetPacketReader reader, UnconnectedMessageType messageType)
	{
		UniLog.Log($"LNL_Listener NetworkReceiveUnconnected: {remoteEndPoint} - {messageType}");
	}

	public void OnNetworkLatencyUpdate(NetPeer peer, int latency)
	{
		if (_peers.TryGetValue(peer, out var lnlPeer))
		{
			this.StatsUpdated?.Invoke(lnlPeer, delegate(User user)
			{
				// Passing a null connection means a host-side user takes the authority branch and
				// gets no relay name.
				LNL_Implementer.UpdateUserStats(peer, null, latency, lnlPeer.ReceivedBytes, user);
			});
		}
	}

	public void OnNatIntroductionRequest(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, string token)
	{
		UniLog.Log($"NAT INTRODUCTION REQUEST. LocalEndpoint: {localEndPoint}, Remote Endpoint: {remoteEndPoint}, token: {token}");
	}

	/// <summary>
	/// Echoes the introduction token back to the target as an unconnected message.
	/// </summary>
	public void OnNatIntroductionSuccess(IPEndPoint targetEndPoint, NatAddressType type, string token)
	{
		UniLog.Log($"NAT INTRODUCTION SUCCESS: {targetEndPoint}");
		NetDataWriter netDataWriter = new NetDataWriter();
		netDataWriter.Put(token);
		this._server.SendUnconnectedMessage(netDataWriter, targetEndPoint);
	}

	public void Dispose() => Close();
	public IEnumerable<Uri> LocalUris
	{
		get
		{
			ushort? port = Port;
			if (port == null)
			{
				yield break;
			}
			if (port == 0)
			{
				UniLog.Warning("Server port is 0");
				yield break;
			}
			if (BoundToSpecificIP)
			{
				IPEndPoint portEndpoint = new(_bindIP, port.Value);
				yield return new Uri($"lnl://{portEndpoint}");
			}
		}
	}

	public IEnumerable<Uri> GlobalUris
	{
		get
		{
			if (BoundToSpecificIP) yield break;
			if (GlobalUriReady)
			{
				yield return new Uri("lnl-nat://" + _natPunchthrough!.NodeId + "/" + _world!.SessionId);
			}
			else
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// A listener bound to a specific IP has no global URI, so it reports ready at once.
	/// </summary>
	public bool GlobalUrisReady
	{
		get
		{
			if (BoundToSpecificIP) return true;
			return GlobalUriReady;
		}
	}

	public bool GlobalUriReady => _world!.SessionId != null && _natPunchthrough != null;

	public void SetWorld(World world)
	{
		_world = world;
	}

	/// <summary>
	/// Picks a bridge node again and sends it a NAT introduction request for this session; skipped
	/// until initialized with a session id.
	/// </summary>
	public void GlobalAnnounceRefresh()
	{
		if (!initialized || _world?.SessionId == null)
		{
			return;
		}

		// Can't get a "global" uri if we've been bound to a specific IP
		if (BoundToSpecificIP) return;

		LNL_Implementer.UpdateBestMatchmakerNode(_world.Engine.Cloud, ref _natPunchthrough);
		if (_natPunchthrough == null)
		{
			UniLog.Warning("No LNL Bridge Node found!");
			return;
		}

		try
		{
			// The token has three semicolon-separated fields: the S marker, the session id and the
			// process-wide secret.
			var token = $"S;{_world.SessionId};{LNL_Implementer.SecretAnnounceKey.Value}";
			_server.NatPunchModule.SendNatIntroduceRequest(_natPunchthrough.TryGetEndpoint(), token);
		}
		catch (Exception ex)
		{
			UniLog.Error("Exception in GlobalAnnounce: " + ex, stackTrace: true);
		}
	}

	public void OnConnectionRequest(ConnectionRequest request)
	{
		UniLog.Log("LNL Listener - connection request: " + request.RemoteEndPoint + ", AppId: " + AppId);
		// Requests whose key differs from AppId are rejected.
		request.AcceptIfKey(AppId);
	}
}
