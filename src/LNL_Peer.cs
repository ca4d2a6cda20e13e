using System;
using System.Net;
using Elements.Core;
using LiteNetLib;

namespace FenrefenEngine;

/// <summary>
/// A connection that a joiner made to an LNL listener, as the listener's side sees it. The
/// listener feeds it the data and the close; sending goes through <see cref="LNL_Manager"/>.
/// </summary>
public class LNL_Peer : IConnection
{
	private readonly NetManager _server;

	public NetPeer Peer { get; private set; }

	/// <summary>
	/// The bytes received from the peer so far.
	/// </summary>
	public ulong ReceivedBytes { get; private set; }

	public bool IsOpen => Peer.ConnectionState == ConnectionState.Connected;

	public string FailReason { get; private set; }

	public IPAddress IP => Peer.Address;

	public Uri Address { get; private set; }

	public string Identifier => Address.ToString();

	public event DataEvent NewData;

	public event StatsEvent StatsUpdated;

	public event ConnectionEvent Connected;

	public event ConnectionEvent ConnectionFailed;

	public event ConnectionEvent Closed;

	public LNL_Peer(NetManager server, NetPeer peer)
	{
		_server = server;
		Peer = peer;
		Address = new Uri($"lnl://{new IPEndPoint(peer.Address, peer.Port)}");
	}

	/// <summary>
	/// A peer is connected when the listener makes it, so there is nothing to connect.
	/// </summary>
	public void Connect(Action<LocaleString> statusCallback)
	{
		throw new InvalidOperationException("A listener's peer is already connected");
	}

	internal void InformOfNewData(RawInMessage message)
	{
		ReceivedBytes += (ulong)message.Size;
		NewData?.Invoke(message);
	}

	internal void InformClosed()
	{
		FailReason ??= "Disconnected";
		Closed?.Invoke(this);
	}

	public void Close()
	{
		FailReason = "Closed";
		_server.DisconnectPeer(Peer);
	}

	public void Dispose()
	{
		if (IsOpen)
		{
			Close();
		}
	}

	public override string ToString() => $"LNL_Peer {Address}";
}
