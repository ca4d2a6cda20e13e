// Replacement for WatsonWebsocket's ClientMetadata and event arguments: the connected client and
// what the server's events hand to their handlers.
using System;
using System.Net;
using System.Net.WebSockets;
using System.Threading;

namespace WatsonWebsocket;

/// <summary>
/// One connected client; the same instance is handed to all of the client's events.
/// </summary>
public class ClientMetadata
{
	public Guid Guid { get; }

	public IPEndPoint RemoteEndPoint { get; }

	internal WebSocket Socket { get; }

	internal SemaphoreSlim SendLock { get; } = new SemaphoreSlim(1, 1);

	internal ClientMetadata(Guid guid, IPEndPoint remoteEndPoint, WebSocket socket)
	{
		Guid = guid;
		RemoteEndPoint = remoteEndPoint;
		Socket = socket;
	}

	public override string ToString() => $"[{Guid}] {RemoteEndPoint}";
}

public class ConnectionEventArgs : EventArgs
{
	public ClientMetadata Client { get; }

	public ConnectionEventArgs(ClientMetadata client) => Client = client;
}

public class DisconnectionEventArgs : EventArgs
{
	public ClientMetadata Client { get; }

	public DisconnectionEventArgs(ClientMetadata client) => Client = client;
}

/// <summary>
/// One whole message (all of its frames joined) from a client.
/// </summary>
public class MessageReceivedEventArgs : EventArgs
{
	public ClientMetadata Client { get; }

	public ArraySegment<byte> Data { get; }

	public WebSocketMessageType MessageType { get; }

	public MessageReceivedEventArgs(ClientMetadata client, ArraySegment<byte> data, WebSocketMessageType messageType)
	{
		Client = client;
		Data = data;
		MessageType = messageType;
	}
}
