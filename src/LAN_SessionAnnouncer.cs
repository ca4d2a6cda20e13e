using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Announces this machine's sessions and external link hosts to the local network, one UDP
/// broadcast datagram of JSON per announcement, and listens for the announcements of others: a
/// session announced is put in the cloud's session list as one on the LAN (where a joiner finds it
/// by its ID), a session ended is taken out. Sending never throws: a network that refuses
/// broadcasts only logs, so a world's update is not broken by it.
/// </summary>
public class LAN_SessionAnnouncer : IDisposable
{
	/// <summary>
	/// How often an unchanged session is broadcast again, so listeners that join later see it.
	/// </summary>
	public static TimeSpan BroadcastInterval => TimeSpan.FromSeconds(5.0);

	/// <summary>
	/// The UDP port the announcements are broadcast to.
	/// </summary>
	private const int PORT = 12512;

	/// <summary>
	/// Where the announcements go: every listener on this machine (its loopback broadcast address)
	/// unless set to <see cref="IPAddress.Broadcast"/> to reach the local network.
	/// </summary>
	public static IPAddress AnnounceAddress { get; set; } = IPAddress.Parse("127.255.255.255");

	private readonly object _lock = new object();

	private readonly SessionAnnouncer _announcer;

	private UdpClient _client;

	private UdpClient _listener;

	/// <summary>
	/// Starts listening on the announcement port, shared with the other listeners on this machine.
	/// </summary>
	public LAN_SessionAnnouncer(SessionAnnouncer announcer)
	{
		_announcer = announcer;
		try
		{
			_listener = new UdpClient();
			_listener.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, optionValue: true);
			_listener.Client.Bind(new IPEndPoint(IPAddress.Any, PORT));
		}
		catch (SocketException ex)
		{
			UniLog.Warning("Can't listen for LAN announcements: " + ex.Message);
			_listener?.Dispose();
			_listener = null;
			return;
		}
		Task.Run(Listen);
	}

	private async Task Listen()
	{
		UdpClient listener = _listener;
		while (true)
		{
			UdpReceiveResult received;
			try
			{
				received = await listener.ReceiveAsync().ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
			{
				return;
			}
			// The session list changes in the engine's update, as its own sessions do.
			_announcer.Engine.GlobalCoroutineManager.Post(Received, received);
		}
	}

	private void Received(object state)
	{
		UdpReceiveResult received = (UdpReceiveResult)state;
		try
		{
			JsonElement message = JsonDocument.Parse(received.Buffer).RootElement;
			switch (message.GetProperty("type").GetString())
			{
				case "session":
					SessionInfo info = message.GetProperty("session").Deserialize<SessionInfo>();
					info.IsOnLAN = true;
					_announcer.Cloud.Sessions.UpdateSessionInfo(info);
					break;
				case "sessionEnded":
					_announcer.Cloud.Sessions.RemoveSession(message.GetProperty("sessionId").GetString(), message.GetProperty("lastUpdate").GetDateTime(), force: false);
					break;
			}
		}
		catch (Exception ex) when (ex is JsonException || ex is KeyNotFoundException || ex is InvalidOperationException || ex is FormatException)
		{
			UniLog.Warning($"Invalid LAN announcement from {received.RemoteEndPoint}: {ex.Message}");
		}
	}

	public void AnnounceSession(SessionInfo info)
	{
		Broadcast(new { type = "session", session = info });
	}

	public void AnnounceSessionEnded(string sessionId, DateTime lastUpdate)
	{
		Broadcast(new { type = "sessionEnded", sessionId, lastUpdate });
	}

	/// <summary>
	/// Tells the local network that an external link for the session listens on the given port.
	/// </summary>
	public void AnnounceResoniteLink(string sessionId, string worldName, int port)
	{
		Broadcast(new { type = "resoniteLink", sessionId, worldName, port });
	}

	public void AnnounceResoniteLinkEnded(string sessionId)
	{
		Broadcast(new { type = "resoniteLinkEnded", sessionId });
	}

	private void Broadcast(object message)
	{
		byte[] data = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(message));
		lock (_lock)
		{
			try
			{
				if (_client == null)
				{
					_client = new UdpClient();
					_client.EnableBroadcast = true;
				}
				_client.Send(data, data.Length, new IPEndPoint(AnnounceAddress, PORT));
			}
			catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
			{
				UniLog.Warning("LAN announcement failed: " + ex.Message);
			}
		}
	}

	public void Dispose()
	{
		lock (_lock)
		{
			_client?.Dispose();
			_client = null;
			_listener?.Dispose();
			_listener = null;
		}
	}
}
