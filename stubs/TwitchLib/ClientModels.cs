// Stand-in for TwitchLib's chat client models, events and enums: the data the engine's Twitch chat
// panel reads from chat events. There is no Twitch client here, so nothing raises these events.
using System;

namespace TwitchLib.Client.Enums
{
	public enum SubscriptionPlan
	{
		NotSet,
		Prime,
		Tier1,
		Tier2,
		Tier3
	}
}

namespace TwitchLib.Client.Models
{
	using TwitchLib.Client.Enums;

	public abstract class SubscriberBase
	{
		public string DisplayName { get; set; }

		/// <summary>
		/// The user's name color as "#RRGGBB", or empty when they have not chosen one.
		/// </summary>
		public string ColorHex { get; set; }

		public SubscriptionPlan SubscriptionPlan { get; set; }
	}

	public class Subscriber : SubscriberBase
	{
	}

	public class ReSubscriber : SubscriberBase
	{
		public int Months { get; set; }
	}

	public class GiftedSubscription
	{
		public string DisplayName { get; set; }

		public string Color { get; set; }

		public bool IsAnonymous { get; set; }

		public string MsgParamRecipientUserName { get; set; }
	}

	public class UserBan
	{
		public string Username { get; set; }

		public string BanReason { get; set; }
	}

	public class RaidNotification
	{
		public string DisplayName { get; set; }

		public string Color { get; set; }
	}

	public class ChatMessage
	{
		public string Id { get; set; }

		public string DisplayName { get; set; }

		/// <summary>
		/// The sender's name color as "#RRGGBB", or empty when they have not chosen one.
		/// </summary>
		public string ColorHex { get; set; }

		public string Message { get; set; }

		/// <summary>
		/// The bits cheered with the message (0 for none).
		/// </summary>
		public int Bits { get; set; }
	}
}

namespace TwitchLib.Client.Events
{
	using TwitchLib.Client.Models;

	public class OnMessageClearedArgs : EventArgs
	{
		public string TargetMessageId { get; set; }
	}

	public class OnChatClearedArgs : EventArgs
	{
	}

	public class OnChannelStateChangedArgs : EventArgs
	{
	}

	public class OnNewSubscriberArgs : EventArgs
	{
		public Subscriber Subscriber { get; set; }
	}

	public class OnReSubscriberArgs : EventArgs
	{
		public ReSubscriber ReSubscriber { get; set; }
	}

	public class OnGiftedSubscriptionArgs : EventArgs
	{
		public GiftedSubscription GiftedSubscription { get; set; }
	}

	public class OnUserBannedArgs : EventArgs
	{
		public UserBan UserBan { get; set; }
	}

	public class OnRaidNotificationArgs : EventArgs
	{
		public RaidNotification RaidNotification { get; set; }
	}

	public class OnMessageReceivedArgs : EventArgs
	{
		public ChatMessage ChatMessage { get; set; }
	}

	public class OnConnectionErrorArgs : EventArgs
	{
		public string Error { get; set; }
	}
}
