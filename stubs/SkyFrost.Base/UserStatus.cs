// Stand-in for the cloud client library (SkyFrost.Base): a user's presence status and what it
// lists about the user's sessions.
using System;
using System.Collections.Generic;

namespace SkyFrost.Base;

public enum OnlineStatus
{
	Offline,
	Invisible,
	Away,
	Busy,
	Online,
	Sociable
}

public enum OutputDevice
{
	Unknown,
	Headless,
	Screen,
	Desktop,
	HMD,
	Camera
}

public enum UserSessionType
{
	Unknown,
	GraphicalClient,
	ChatClient,
	Headless,
	SessionWorld,
	Bot
}

/// <summary>
/// One user session's status: presence, device and the sessions it is in.
/// </summary>
public class UserStatus
{
	/// <summary>
	/// How often a status is re-sent even when nothing changed.
	/// </summary>
	public static TimeSpan StatusHeartbeat => TimeSpan.FromMinutes(5.0);

	public string UserId { get; set; }

	public string UserSessionId { get; set; }

	public OnlineStatus? OnlineStatus { get; set; }

	public UserSessionType SessionType { get; set; }

	public OutputDevice? OutputDevice { get; set; }

	public bool IsMobile { get; set; }

	public bool IsPresent { get; set; }

	public DateTime LastPresenceTimestamp { get; set; }

	public DateTime LastStatusChange { get; set; }

	public string AppVersion { get; set; }

	public List<UserSessionMetadata> Sessions { get; set; } = new List<UserSessionMetadata>();

	/// <summary>
	/// Index into <see cref="Sessions"/> of the session the user is in now, or -1.
	/// </summary>
	public int CurrentSessionIndex { get; set; } = -1;

	public void InitializeSessionList()
	{
		Sessions = new List<UserSessionMetadata>();
		CurrentSessionIndex = -1;
	}

	public void AddSession(SessionInfo session, bool isCurrent)
	{
		UserSessionMetadata metadata = session.GetMetadata();
		metadata.IsHost = session.HostUserSessionId != null && session.HostUserSessionId == UserSessionId;
		if (isCurrent)
		{
			CurrentSessionIndex = Sessions.Count;
		}
		Sessions.Add(metadata);
	}

	public UserStatus Clone()
	{
		UserStatus copy = (UserStatus)MemberwiseClone();
		copy.Sessions = new List<UserSessionMetadata>(Sessions);
		return copy;
	}
}
