// Stand-in for TwitchLib's chat client. Twitch's chat servers can't be reached from here, so
// joining a channel always ends in a connection error and no messages ever arrive.
using System;
using TwitchLib.Client.Events;

namespace TwitchLib.Client;

public class TwitchClient
{
	private string _channel;

	public event EventHandler<OnConnectionErrorArgs> OnConnectionError;

	public event EventHandler<OnMessageReceivedArgs> OnMessageReceived;

	public bool IsConnected => false;

	/// <summary>
	/// Sets the channel that Connect joins (read only, without signing in).
	/// </summary>
	public void Initialize(string channel)
	{
		ArgumentException.ThrowIfNullOrWhiteSpace(channel);
		_channel = channel;
	}

	public void Connect()
	{
		OnConnectionError?.Invoke(this, new OnConnectionErrorArgs { Error = "Twitch chat is not available, can't join " + _channel });
	}

	public void Disconnect()
	{
	}
}
