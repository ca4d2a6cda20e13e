// Stand-in for the cloud client library (SkyFrost.Base): the list of known sessions. It holds the
// sessions announced through this client (its own hosted sessions, those the engine hears announced
// on the LAN and the ones handed to it) in memory; no cloud service reaches it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SkyFrost.Base;

/// <summary>
/// Decides which sessions the list keeps.
/// </summary>
public interface ISessionListingSettings
{
	bool HasUniverse { get; }

	string UniverseId { get; }

	bool AcceptSession(SessionInfo info);
}

public class SessionsManager
{
	private readonly object _lock = new object();

	private readonly Dictionary<string, SessionInfo> _sessions = new Dictionary<string, SessionInfo>();

	private readonly Dictionary<string, List<Action<SessionInfo>>> _sessionListeners = new Dictionary<string, List<Action<SessionInfo>>>();

	private readonly Dictionary<RecordId, List<Action<IReadOnlyList<SessionInfo>>>> _worldListeners = new Dictionary<RecordId, List<Action<IReadOnlyList<SessionInfo>>>>();

	public SkyFrostInterface Cloud { get; }

	public ISessionListingSettings ListingSettings { get; set; }

	public event Action<SessionInfo> SessionAdded;

	public event Action<SessionInfo> SessionUpdated;

	public event Action<SessionInfo> SessionRemoved;

	/// <summary>
	/// Raised after any change; the argument tells whether sessions were added or removed.
	/// </summary>
	public event Action<bool> SessionsChanged;

	public SessionsManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	private static string Key(string sessionId) => sessionId?.ToLowerInvariant();

	/// <summary>
	/// A session belongs in the list when the listing settings accept it and it is in the same
	/// universe as this client (or neither is in one).
	/// </summary>
	private bool Accepts(SessionInfo info)
	{
		if (!SessionInfo.IsValidSessionId(info.SessionId))
		{
			return false;
		}
		ISessionListingSettings settings = ListingSettings;
		if (settings == null)
		{
			return true;
		}
		string universe = settings.HasUniverse ? settings.UniverseId : null;
		if (!string.Equals(universe, info.UniverseId, StringComparison.OrdinalIgnoreCase) && (universe != null || !string.IsNullOrEmpty(info.UniverseId)))
		{
			return false;
		}
		return settings.AcceptSession(info);
	}

	/// <summary>
	/// Adds or refreshes a session. An older update than the one held is ignored unless forced.
	/// </summary>
	public void UpdateSessionInfo(SessionInfo info, bool force = false)
	{
		if (info == null || !Accepts(info))
		{
			return;
		}
		SessionInfo copy = info.Clone();
		bool added;
		lock (_lock)
		{
			string key = Key(copy.SessionId);
			added = !_sessions.TryGetValue(key, out SessionInfo existing);
			if (!added && !force && existing.LastUpdate > copy.LastUpdate)
			{
				return;
			}
			if (!added)
			{
				copy.IsOnLAN |= existing.IsOnLAN;
			}
			_sessions[key] = copy;
		}
		if (added)
		{
			SessionAdded?.Invoke(copy);
		}
		else
		{
			SessionUpdated?.Invoke(copy);
		}
		NotifyListeners(copy, added);
	}

	/// <summary>
	/// Drops a session whose last update is not newer than the given time (or always, when
	/// forced), marking it ended.
	/// </summary>
	public void RemoveSession(string sessionId, DateTime endTime, bool force)
	{
		SessionInfo removed;
		lock (_lock)
		{
			string key = Key(sessionId);
			if (key == null || !_sessions.TryGetValue(key, out removed) || (!force && removed.LastUpdate > endTime))
			{
				return;
			}
			_sessions.Remove(key);
		}
		removed.HasEnded = true;
		SessionRemoved?.Invoke(removed);
		NotifyListeners(removed, addedOrRemoved: true);
	}

	/// <summary>
	/// Publishes the host's own sessions to the list and withdraws removed ones.
	/// </summary>
	public Task UpdateSessions(SessionUpdate update)
	{
		if (update.RemovedSessions != null)
		{
			foreach (string id in update.RemovedSessions)
			{
				RemoveSession(id, DateTime.MaxValue, force: true);
			}
		}
		if (update.HostedSessions != null)
		{
			foreach (SessionInfo info in update.HostedSessions)
			{
				UpdateSessionInfo(info, force: true);
			}
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Records the host's metadata of a session in the signed-in user's status.
	/// </summary>
	public Task UpdateSessionMetadata(UserSessionMetadata metadata)
	{
		Cloud.Status.UpdateSessionMetadata(metadata);
		return Task.CompletedTask;
	}

	public void GetSessions(List<SessionInfo> sessions)
	{
		lock (_lock)
		{
			sessions.AddRange(_sessions.Values);
		}
	}

	public void GetSessionsForWorldId(RecordId worldId, List<SessionInfo> sessions)
	{
		lock (_lock)
		{
			sessions.AddRange(_sessions.Values.Where((SessionInfo s) => s.ActualCorrespondingWorldId == worldId));
		}
	}

	public SessionInfo TryGetInfo(string sessionId)
	{
		lock (_lock)
		{
			string key = Key(sessionId);
			return key != null && _sessions.TryGetValue(key, out SessionInfo info) ? info : null;
		}
	}

	/// <summary>
	/// Finds a session by a session URI ("scheme:///S-...") or by one of its join URLs.
	/// </summary>
	public SessionInfo TryGetInfo(Uri url)
	{
		if (url == null)
		{
			return null;
		}
		if (url.IsAbsoluteUri && url.Scheme == Cloud.Platform.SessionScheme)
		{
			return TryGetInfo(url.AbsolutePath.Trim('/'));
		}
		string text = url.ToString();
		lock (_lock)
		{
			return _sessions.Values.FirstOrDefault((SessionInfo s) => s.SessionURLs != null && s.SessionURLs.Contains(text));
		}
	}

	public Task<CloudResult<SessionInfo>> GetSession(Uri url)
	{
		SessionInfo info = TryGetInfo(url);
		return Task.FromResult(info != null ? CloudResult<SessionInfo>.OK(info) : CloudResult<SessionInfo>.NotFound("Session"));
	}

	public Task<CloudResult<SessionInfo>> GetSession(string sessionId)
	{
		SessionInfo info = TryGetInfo(sessionId);
		return Task.FromResult(info != null ? CloudResult<SessionInfo>.OK(info) : CloudResult<SessionInfo>.NotFound("Session"));
	}

	/// <summary>
	/// Calls back whenever the session changes; with <paramref name="immediate"/> also once now
	/// with what is known (null if nothing).
	/// </summary>
	public void RegisterSessionIdChanges(string sessionId, Action<SessionInfo> callback, bool immediate)
	{
		lock (_lock)
		{
			string key = Key(sessionId);
			if (!_sessionListeners.TryGetValue(key, out var list))
			{
				list = new List<Action<SessionInfo>>();
				_sessionListeners.Add(key, list);
			}
			list.Add(callback);
		}
		if (immediate)
		{
			callback(TryGetInfo(sessionId));
		}
	}

	public void UnregisterSessionIdChanges(string sessionId, Action<SessionInfo> callback)
	{
		lock (_lock)
		{
			string key = Key(sessionId);
			if (_sessionListeners.TryGetValue(key, out var list) && list.Remove(callback) && list.Count == 0)
			{
				_sessionListeners.Remove(key);
			}
		}
	}

	/// <summary>
	/// Calls back with all sessions of the world whenever one of them changes; with
	/// <paramref name="immediate"/> also once now.
	/// </summary>
	public void RegisterWorldIdChanges(RecordId worldId, Action<IReadOnlyList<SessionInfo>> callback, bool immediate)
	{
		lock (_lock)
		{
			if (!_worldListeners.TryGetValue(worldId, out var list))
			{
				list = new List<Action<IReadOnlyList<SessionInfo>>>();
				_worldListeners.Add(worldId, list);
			}
			list.Add(callback);
		}
		if (immediate)
		{
			List<SessionInfo> sessions = new List<SessionInfo>();
			GetSessionsForWorldId(worldId, sessions);
			callback(sessions);
		}
	}

	public void UnregisterWorldIdChanges(RecordId worldId, Action<IReadOnlyList<SessionInfo>> callback)
	{
		lock (_lock)
		{
			if (_worldListeners.TryGetValue(worldId, out var list) && list.Remove(callback) && list.Count == 0)
			{
				_worldListeners.Remove(worldId);
			}
		}
	}

	private void NotifyListeners(SessionInfo info, bool addedOrRemoved)
	{
		Action<SessionInfo>[] sessionCallbacks = null;
		Action<IReadOnlyList<SessionInfo>>[] worldCallbacks = null;
		RecordId? worldId = info.ActualCorrespondingWorldId;
		lock (_lock)
		{
			if (_sessionListeners.TryGetValue(Key(info.SessionId), out var list))
			{
				sessionCallbacks = list.ToArray();
			}
			if (worldId.HasValue && _worldListeners.TryGetValue(worldId.Value, out var list2))
			{
				worldCallbacks = list2.ToArray();
			}
		}
		if (sessionCallbacks != null)
		{
			foreach (Action<SessionInfo> callback in sessionCallbacks)
			{
				callback(info);
			}
		}
		if (worldCallbacks != null)
		{
			List<SessionInfo> sessions = new List<SessionInfo>();
			GetSessionsForWorldId(worldId.Value, sessions);
			foreach (Action<IReadOnlyList<SessionInfo>> callback in worldCallbacks)
			{
				callback(sessions);
			}
		}
		SessionsChanged?.Invoke(addedOrRemoved);
	}
}
