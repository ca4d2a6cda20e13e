using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Announces this machine's sessions and external link hosts to the local network, one UDP
/// broadcast datagram of JSON per announcement. Sending never throws: a network that refuses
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
	/// Where the announcements go: this machine unless set to <see cref="IPAddress.Broadcast"/>
	/// to reach the local network.
	/// </summary>
	public static IPAddress AnnounceAddress { get; set; } = IPAddress.Loopback;

	private readonly object _lock = new object();

	private UdpClient _client;

	/// <summary>
	/// The announcer is told everything it sends by its callers, so it keeps no link to the
	/// session announcer that owns it.
	/// </summary>
	public LAN_SessionAnnouncer(SessionAnnouncer announcer)
	{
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
		}
	}
}
