// Stand-in for the cloud client library (SkyFrost.Base): keeps the signed-in user's status up to
// date from what the application reports. The status stays on this machine.
using System;
using System.Threading.Tasks;

namespace SkyFrost.Base;

/// <summary>
/// What the application tells the status manager about the user and their sessions.
/// </summary>
public interface IUserStatusSource
{
	string AppVersion { get; }

	bool IsMobile { get; }

	UserSessionType SessionType { get; }

	bool IsUserPresent { get; }

	DateTime LastPresenceTimestamp { get; }

	DateTime LastSessionChangeTimestamp { get; }

	OutputDevice? OutputDevice { get; }

	/// <summary>
	/// Starts an update; true when the status must be refreshed now.
	/// </summary>
	bool BeginUpdate();

	/// <summary>
	/// Fills the status's session list; true when it changed.
	/// </summary>
	bool UpdateSessions(UserStatus status, bool forceUpdate);

	void FinishUpdate();

	void OnlineStatusChanged(OnlineStatus status);

	void SignIn();

	Task SignOut();
}

public class UserStatusManager
{
	private OnlineStatus _onlineStatus = OnlineStatus.Online;

	private DateTime _lastUpdate;

	private bool _forceUpdate = true;

	public SkyFrostInterface Cloud { get; }

	public IUserStatusSource StatusSource { get; set; }

	/// <summary>
	/// A fresh id for each run of the client, telling its status apart from the user's others.
	/// </summary>
	public string UserSessionId { get; } = "US-" + Guid.NewGuid().ToString();

	public bool ForceInvisible { get; set; }

	/// <summary>
	/// Seconds without presence after which an online user counts as away.
	/// </summary>
	public float AwayActivateSeconds { get; set; } = 300f;

	/// <summary>
	/// The status the user chose; reads as Invisible while forced invisible.
	/// </summary>
	public OnlineStatus OnlineStatus
	{
		get
		{
			if (ForceInvisible)
			{
				return OnlineStatus.Invisible;
			}
			return _onlineStatus;
		}
		set
		{
			if (_onlineStatus == value)
			{
				return;
			}
			_onlineStatus = value;
			_forceUpdate = true;
			StatusSource?.OnlineStatusChanged(value);
		}
	}

	/// <summary>
	/// An online or sociable user who has not been present for a while is shown away.
	/// </summary>
	public bool IsAutoAway
	{
		get
		{
			OnlineStatus status = OnlineStatus;
			if (status != OnlineStatus.Online && status != OnlineStatus.Sociable)
			{
				return false;
			}
			return StatusSource != null && !StatusSource.IsUserPresent;
		}
	}

	/// <summary>
	/// The status as it would be shown to others, rebuilt on each update.
	/// </summary>
	public UserStatus CurrentStatus { get; private set; } = new UserStatus();

	public UserStatusManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	internal void Update()
	{
		IUserStatusSource source = StatusSource;
		if (source == null)
		{
			return;
		}
		bool force = source.BeginUpdate() || _forceUpdate || DateTime.UtcNow - _lastUpdate > UserStatus.StatusHeartbeat;
		UserStatus status = CurrentStatus.Clone();
		status.UserId = Cloud.CurrentUserID;
		status.UserSessionId = UserSessionId;
		status.OnlineStatus = IsAutoAway ? OnlineStatus.Away : OnlineStatus;
		status.SessionType = source.SessionType;
		status.OutputDevice = source.OutputDevice;
		status.IsMobile = source.IsMobile;
		status.IsPresent = source.IsUserPresent;
		status.LastPresenceTimestamp = source.LastPresenceTimestamp;
		status.AppVersion = source.AppVersion;
		bool changed = source.UpdateSessions(status, force);
		if (changed || status.OnlineStatus != CurrentStatus.OnlineStatus)
		{
			status.LastStatusChange = DateTime.UtcNow;
		}
		CurrentStatus = status;
		if (force || changed)
		{
			_lastUpdate = DateTime.UtcNow;
			_forceUpdate = false;
		}
		source.FinishUpdate();
	}

	internal void UpdateSessionMetadata(UserSessionMetadata metadata)
	{
		UserStatus status = CurrentStatus.Clone();
		int index = status.Sessions.FindIndex((UserSessionMetadata m) => m.SessionHash == metadata.SessionHash);
		if (index < 0)
		{
			return;
		}
		metadata.IsHost = status.Sessions[index].IsHost;
		status.Sessions[index] = metadata;
		CurrentStatus = status;
	}

	internal void SignIn()
	{
		_forceUpdate = true;
		StatusSource?.SignIn();
	}

	internal Task SignOut()
	{
		CurrentStatus = new UserStatus();
		return StatusSource?.SignOut() ?? Task.CompletedTask;
	}
}
