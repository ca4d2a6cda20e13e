// Stand-in for TwitchLib's PubSub event arguments the engine's Twitch chat panel reads (channel
// point redemptions and follows). There is no PubSub client here, so nothing raises these events.
using System;

namespace TwitchLib.PubSub.Events;

public class OnRewardRedeemedArgs : EventArgs
{
	public string DisplayName { get; set; }

	public string RewardTitle { get; set; }
}

public class OnFollowArgs : EventArgs
{
	public string DisplayName { get; set; }
}
