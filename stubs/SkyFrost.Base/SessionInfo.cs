// Stand-in for the cloud client library (SkyFrost.Base): the public description of a running
// session, as hosts announce it and the session list shows it.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SkyFrost.Base;

/// <summary>
/// Who may see and join a session, from most closed to most open.
/// </summary>
public enum SessionAccessLevel
{
	Private,
	LAN,
	Contacts,
	ContactsPlus,
	RegisteredUsers,
	Anyone
}

/// <summary>
/// A data model assembly a session needs, with the hash of its types.
/// </summary>
public class AssemblyInfo
{
	public string Name { get; set; }

	public string CompatibilityHash { get; set; }
}

/// <summary>
/// A user in a session, as listed in its announcement.
/// </summary>
public class SessionUser
{
	public string UserID { get; set; }

	public string Username { get; set; }

	public bool IsPresent { get; set; }
}

/// <summary>
/// The short form of a session kept in the host's status: only what decides who sees it.
/// </summary>
public class UserSessionMetadata
{
	public string SessionHash { get; set; }

	public SessionAccessLevel AccessLevel { get; set; }

	public bool SessionHidden { get; set; }

	public bool IsHost { get; set; }

	public string BroadcastKey { get; set; }
}

/// <summary>
/// A batch of the host's session listing changes.
/// </summary>
public class SessionUpdate
{
	public List<SessionInfo> HostedSessions { get; set; }

	public List<string> RemovedSessions { get; set; }
}

public class SessionInfo
{
	private static readonly Regex _richTextTag = new Regex("<[^>]*>");

	public string Name { get; set; }

	public string Description { get; set; }

	public HashSet<string> Tags { get; set; } = new HashSet<string>();

	public string SessionId { get; set; }

	/// <summary>
	/// The session id lowercased, for comparisons that ignore case.
	/// </summary>
	public string NormalizedSessionId => SessionId?.ToLowerInvariant();

	/// <summary>
	/// The world record the session was started from, if any.
	/// </summary>
	public RecordId? CorrespondingWorldId { get; set; }

	/// <summary>
	/// <see cref="CorrespondingWorldId"/> when it names a valid record, otherwise null.
	/// </summary>
	public RecordId? ActualCorrespondingWorldId
	{
		get
		{
			if (CorrespondingWorldId.HasValue && CorrespondingWorldId.Value.IsValid)
			{
				return CorrespondingWorldId;
			}
			return null;
		}
	}

	public string HostUserId { get; set; }

	public string HostUserSessionId { get; set; }

	public string HostMachineId { get; set; }

	public string HostUsername { get; set; }

	/// <summary>
	/// The host's name without rich-text markup.
	/// </summary>
	public string SanitizedHostUsername => HostUsername == null ? null : _richTextTag.Replace(HostUsername, "");

	public string CompatibilityHash { get; set; }

	public string SystemCompatibilityHash { get; set; }

	public List<AssemblyInfo> DataModelAssemblies { get; set; }

	public string UniverseId { get; set; }

	public string AppVersion { get; set; }

	public bool HeadlessHost { get; set; }

	/// <summary>
	/// The sessions this one was opened from; null or empty for a top-level session.
	/// </summary>
	public List<string> ParentSessionIds { get; set; }

	/// <summary>
	/// The URLs under which the session can be joined, in order of preference.
	/// </summary>
	public List<string> SessionURLs { get; set; } = new List<string>();

	public string ThumbnailUrl { get; set; }

	public List<SessionUser> SessionUsers { get; set; } = new List<SessionUser>();

	/// <summary>
	/// Users in the session, including those who are away.
	/// </summary>
	public int JoinedUsers { get; set; }

	/// <summary>
	/// Users in the session who are present.
	/// </summary>
	public int ActiveUsers { get; set; }

	/// <summary>
	/// Joined users including ones hidden from the count, such as a headless host.
	/// </summary>
	public int TotalJoinedUsers { get; set; }

	public int TotalActiveUsers { get; set; }

	public int MaxUsers { get; set; }

	public bool MobileFriendly { get; set; }

	public DateTime SessionBeginTime { get; set; }

	public DateTime LastUpdate { get; set; }

	public SessionAccessLevel AccessLevel { get; set; }

	public bool HideFromListing { get; set; }

	/// <summary>
	/// Listeners that know this key receive the session's announcements.
	/// </summary>
	public string BroadcastKey { get; set; }

	public bool HasEnded { get; set; }

	/// <summary>
	/// Set on this machine when the session was found on the local network.
	/// </summary>
	public bool IsOnLAN { get; set; }

	/// <summary>
	/// A session id is "S-" followed by at least one character, with no whitespace or path
	/// separator.
	/// </summary>
	public static bool IsValidSessionId(string sessionId)
	{
		if (sessionId == null || sessionId.Length <= 2 || !sessionId.StartsWith("S-", StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		foreach (char c in sessionId)
		{
			if (char.IsWhiteSpace(c) || c == '/' || c == '\\')
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The joinable URLs that parse as absolute URIs.
	/// </summary>
	public List<Uri> GetSessionURLs()
	{
		List<Uri> list = new List<Uri>();
		if (SessionURLs == null)
		{
			return list;
		}
		foreach (string url in SessionURLs)
		{
			if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
			{
				list.Add(uri);
			}
		}
		return list;
	}

	public UserSessionMetadata GetMetadata()
	{
		return new UserSessionMetadata
		{
			SessionHash = SessionId,
			AccessLevel = AccessLevel,
			SessionHidden = HideFromListing,
			BroadcastKey = BroadcastKey
		};
	}

	public SessionInfo Clone() => (SessionInfo)MemberwiseClone();

	public override string ToString() => $"Session {SessionId} ({Name}), host {HostUsername}, {AccessLevel}";
}
