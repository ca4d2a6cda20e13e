// Stand-in for the cloud client library (SkyFrost.Base): the notification hub that carries
// session announcements between users. With no hub to connect to, what is broadcast reaches this
// client's own session list.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum BroadcastGroup
{
	Public,
	AllContacts,
	Users,
	User,
	BroadcastKey
}

/// <summary>
/// Who an announcement goes to: everyone, all contacts, some users, one connection, or the
/// listeners of a key.
/// </summary>
public class BroadcastTarget
{
	public static readonly BroadcastTarget PUBLIC = new BroadcastTarget(BroadcastGroup.Public, (string)null);

	public static readonly BroadcastTarget ALL_CONTACTS = new BroadcastTarget(BroadcastGroup.AllContacts, (string)null);

	public BroadcastGroup Group { get; }

	public List<string> TargetIds { get; }

	public BroadcastTarget(BroadcastGroup group, string targetId)
	{
		Group = group;
		TargetIds = targetId == null ? new List<string>() : new List<string> { targetId };
	}

	public BroadcastTarget(BroadcastGroup group, IEnumerable<string> targetIds)
	{
		Group = group;
		TargetIds = new List<string>(targetIds);
	}

	/// <summary>
	/// Whether the signed-in user (or, signed out, this client) is among the receivers.
	/// </summary>
	internal bool Reaches(string userId)
	{
		return Group switch
		{
			BroadcastGroup.Public => true,
			BroadcastGroup.AllContacts => userId != null,
			BroadcastGroup.Users => userId != null && TargetIds.Contains(userId),
			_ => false
		};
	}
}

public class HubClient
{
	public SkyFrostInterface Cloud { get; }

	public HubClient(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	public Task BroadcastSession(SessionInfo session, BroadcastTarget target)
	{
		if (target.Reaches(Cloud.CurrentUserID))
		{
			Cloud.Sessions.UpdateSessionInfo(session);
		}
		return Task.CompletedTask;
	}

	public Task BroadcastSessionEnded(string sessionId, DateTime lastUpdate, BroadcastTarget target)
	{
		if (target == null || target.Reaches(Cloud.CurrentUserID))
		{
			Cloud.Sessions.RemoveSession(sessionId, lastUpdate, force: false);
		}
		return Task.CompletedTask;
	}
}

/// <summary>
/// Requests other clients make through the hub: for the user's session status, and new
/// listeners of a broadcast key.
/// </summary>
public class HubStatusController
{
	public SkyFrostInterface Cloud { get; }

	/// <summary>
	/// A user asked for this user's sessions; the argument is the asking user's id.
	/// </summary>
	public event Action<string> OnUserStatusRequested;

	/// <summary>
	/// A connection started listening to a broadcast key: (key, connection id).
	/// </summary>
	public event Action<string, string> OnKeyListenerAdded;

	public HubStatusController(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// Passes on a status request that arrived through the hub.
	/// </summary>
	public void RequestStatus(string userId) => OnUserStatusRequested?.Invoke(userId);

	/// <summary>
	/// Passes on a new key listener that arrived through the hub.
	/// </summary>
	public void AddKeyListener(string broadcastKey, string connectionId) => OnKeyListenerAdded?.Invoke(broadcastKey, connectionId);
}
