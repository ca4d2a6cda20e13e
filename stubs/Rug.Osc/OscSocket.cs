// Replacement for Rug.Osc's socket classes: OscSocketState, and the UDP socket OscSender and
// OscReceiver share, on .NET's own sockets.
using System;
using System.Net;
using System.Net.Sockets;

namespace Rug.Osc;

public enum OscSocketState
{
	NotConnected,
	Connected,
	Closed
}

/// <summary>
/// A UDP socket that is made by Connect and ended by Close or Dispose. State turns Closed before
/// the socket closes, so a thread blocked on it can tell a shutdown from a failure.
/// </summary>
public abstract class OscSocket : IDisposable
{
	protected Socket Socket { get; private set; }

	public OscSocketState State { get; private set; } = OscSocketState.NotConnected;

	/// <summary>
	/// The local port the socket is bound to (0 picks a free one).
	/// </summary>
	public int Port { get; }

	protected OscSocket(int port)
	{
		if (port < 0 || port > 65535)
		{
			throw new ArgumentOutOfRangeException(nameof(port));
		}
		Port = port;
	}

	public void Connect()
	{
		if (State != OscSocketState.NotConnected)
		{
			throw new InvalidOperationException("OSC socket is already " + State);
		}
		Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
		try
		{
			socket.Bind(new IPEndPoint(IPAddress.Any, Port));
			OnConnect(socket);
		}
		catch
		{
			socket.Dispose();
			throw;
		}
		Socket = socket;
		State = OscSocketState.Connected;
	}

	protected virtual void OnConnect(Socket socket)
	{
	}

	protected void CheckConnected()
	{
		if (State != OscSocketState.Connected)
		{
			throw new InvalidOperationException("OSC socket is not connected, state: " + State);
		}
	}

	public void Close()
	{
		State = OscSocketState.Closed;
		Socket?.Dispose();
	}

	public void Dispose()
	{
		Close();
	}
}

/// <summary>
/// Sends OSC packets to one remote address and port.
/// </summary>
public class OscSender : OscSocket
{
	private readonly IPEndPoint _remote;

	public OscSender(IPAddress address, int localPort, int remotePort)
		: base(localPort)
	{
		ArgumentNullException.ThrowIfNull(address);
		_remote = new IPEndPoint(address, remotePort);
	}

	protected override void OnConnect(Socket socket)
	{
		socket.Connect(_remote);
	}

	public void Send(OscPacket packet)
	{
		CheckConnected();
		Socket.Send(packet.ToByteArray());
	}
}

/// <summary>
/// Receives OSC packets sent to a local port from anyone.
/// </summary>
public class OscReceiver : OscSocket
{
	private readonly byte[] _buffer = new byte[65536];

	public OscReceiver(int port)
		: base(port)
	{
	}

	/// <summary>
	/// Blocks until a datagram arrives and decodes it. A datagram that is not a valid OSC packet
	/// gives null; closing the receiver makes a blocked call throw.
	/// </summary>
	public OscPacket Receive()
	{
		CheckConnected();
		int count = Socket.Receive(_buffer);
		try
		{
			return OscPacket.Read(_buffer.AsSpan(0, count));
		}
		catch (System.IO.InvalidDataException)
		{
			return null;
		}
	}
}
