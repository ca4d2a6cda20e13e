/*
 * Keeps at most one TwitchLib chat client, and only on the handling user's engine. OnChanges works
 * out which channel should be connected and, whenever that changes, tears down the client and
 * builds a new one. Each client's callbacks go through RunSynchronously and are dropped if that
 * client has since been replaced. Disposal disconnects.
 */
using System;
using Elements.Core;
using TwitchLib.Client;
using TwitchLib.Client.Events;
using TwitchLib.PubSub.Events;

namespace FenrefenEngine;

/// <summary>
/// Follows a Twitch channel's chat. Only the handling user's engine connects (Simulate); it raises
/// the chat's events on the world's thread, for panels like <see cref="TwitchChatDialog"/>.
/// Changing the channel reconnects. The channel's stream events (live, follows, subscriptions,
/// rewards) come from Twitch's other services, which this engine does not reach.
/// </summary>
[Category(new string[] { "Network/Twitch" })]
public class TwitchInterface : Component
{
	public readonly Sync<string> Channel;

	public readonly UserRef HandlingUser;

	public readonly Sync<int> ViewerCount;

	public readonly Sync<bool> StreamLive;

	private TwitchClient _client;

	// The trimmed channel the current client joined, or null when no client is running; OnChanges
	// compares against it.
	private string _connectedChannel;

	public bool Simulate => HandlingUser.Target == LocalUser;

	public event Action OnConnecting;

	public event Action OnConnected;

	public event Action<string> OnConnectionError;

	public event Action OnDisconnected;

	public event Action OnStreamUp;

	public event Action OnStreamDown;

	public event Action<OnMessageReceivedArgs> OnMessageReceived;

	public event Action<OnMessageClearedArgs> OnMessageCleared;

	public event Action<OnChatClearedArgs> OnChatCleared;

	public event Action<OnRewardRedeemedArgs> OnRewardRedeemed;

	public event Action<OnRaidNotificationArgs> OnRaidNotification;

	public event Action<OnChannelStateChangedArgs> OnChannelStateChanged;

	public event Action<OnUserBannedArgs> OnUserBanned;

	public event Action<OnGiftedSubscriptionArgs> OnGiftedSubscription;

	public event Action<OnFollowArgs> OnFollow;

	public event Action<OnNewSubscriberArgs> OnNewSubscriber;

	public event Action<OnReSubscriberArgs> OnReSubscriber;

	protected override void OnAttach()
	{
		base.OnAttach();
		// Handling defaults to the user whose engine attaches the component.
		HandlingUser.Target = LocalUser;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Null when this engine doesn't simulate or the channel is blank. Trimming makes " name "
		// and "name" the same channel, so whitespace edits cause no reconnect.
		string channel = Simulate && !string.IsNullOrWhiteSpace(Channel.Value) ? Channel.Value.Trim() : null;
		if (channel == _connectedChannel)
		{
			return;
		}
		// Any change, including losing the handling user, drops the old client first; a new client
		// is made only for a non-null channel.
		Disconnect();
		if (channel != null)
		{
			Connect(channel);
		}
	}

	private void Connect(string channel)
	{
		// Set before connecting so that a later OnChanges with the same channel returns early.
		_connectedChannel = channel;
		TwitchClient client = new TwitchClient();
		_client = client;
		OnConnecting?.Invoke();
		client.OnConnectionError += (sender, e) => RunSynchronously(delegate
		{
			// The callback runs later on the world's thread; a client replaced in the meantime
			// fails this check, so its errors and messages are dropped.
			if (client == _client)
			{
				OnConnectionError?.Invoke(e.Error);
			}
		});
		client.OnMessageReceived += (sender, e) => RunSynchronously(delegate
		{
			if (client == _client)
			{
				OnMessageReceived?.Invoke(e);
			}
		});
		client.Initialize(channel);
		client.Connect();
	}

	private void Disconnect()
	{
		if (_client == null)
		{
			return;
		}
		_client.Disconnect();
		// Cleared right after the disconnect call, so any queued callback of this client fails its
		// _client check.
		_client = null;
		_connectedChannel = null;
		OnDisconnected?.Invoke();
	}

	protected override void OnDispose()
	{
		// Runs before base disposal and raises OnDisconnected when a client was open.
		Disconnect();
		base.OnDispose();
	}
}
