using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The world as a session: how it is listed and who may join, the versions and ticks of its
/// synchronized state, and its users as the session code finds them.
/// </summary>
public partial class World
{
	/// <summary>
	/// Why a world failed to start or to be joined.
	/// </summary>
	public enum FailReason
	{
		None,
		NetworkError,
		JoinRejected,
		CompatibilityError,
		AuthenticationError,
		SecurityIssue
	}

	/// <summary>
	/// How far a joined world has come in taking the host's state.
	/// </summary>
	public enum InitializationState
	{
		Created,
		WaitingForJoinGrant,
		InitializingDataModel,
		Finished,
		Failed
	}

	private readonly HashSet<string> allowedUsers = new HashSet<string>();

	private readonly object joinGrantLock = new object();

	private bool joinGranted;

	private ulong stateVersion;

	private ulong syncTick;

	/// <summary>
	/// The session's unique ID, as it is listed and joined by.
	/// </summary>
	public string SessionId { get; set; }

	public InitializationState InitState { get; private set; } = InitializationState.Finished;

	/// <summary>
	/// Whether the world is still taking its state from the host or a save.
	/// </summary>
	public bool IsInitializingOrLoading => InitState != InitializationState.Finished || State == WorldState.Initializing;

	/// <summary>
	/// Counts the changes of state the authority confirmed; the messages carry it so their order
	/// holds.
	/// </summary>
	public ulong StateVersion => stateVersion;

	/// <summary>
	/// Counts the world's synchronization cycles.
	/// </summary>
	public ulong SyncTick => syncTick;

	/// <summary>
	/// The world's name as it is stored, with any rich text in it.
	/// </summary>
	public string RawName => Name;

	/// <summary>
	/// The world's name; set, it goes to the world's configuration.
	/// </summary>
	public string Name
	{
		get
		{
			return Configuration?.WorldName.Value ?? initialName;
		}
		set
		{
			if (Configuration == null)
			{
				initialName = value;
			}
			else
			{
				Configuration.WorldName.Value = value;
			}
		}
	}

	private string initialName;

	public string Description
	{
		get
		{
			return Configuration.WorldDescription.Value;
		}
		set
		{
			Configuration.WorldDescription.Value = value;
		}
	}

	public List<string> Tags
	{
		get
		{
			return new List<string>(Configuration.WorldTags);
		}
		set
		{
			Configuration.WorldTags.Clear();
			if (value != null)
			{
				foreach (string tag in value)
				{
					Configuration.WorldTags.Add(tag);
				}
			}
		}
	}

	public SessionAccessLevel AccessLevel
	{
		get
		{
			return Configuration.AccessLevel.Value;
		}
		set
		{
			Configuration.AccessLevel.Value = value;
		}
	}

	public bool HideFromListing
	{
		get
		{
			return Configuration.HideFromListing.Value;
		}
		set
		{
			Configuration.HideFromListing.Value = value;
		}
	}

	public int MaxUsers
	{
		get
		{
			return Configuration.MaxUsers.Value;
		}
		set
		{
			Configuration.MaxUsers.Value = value;
		}
	}

	public bool MobileFriendly
	{
		get
		{
			return Configuration.MobileFriendly.Value;
		}
		set
		{
			Configuration.MobileFriendly.Value = value;
		}
	}

	public bool AwayKickEnabled
	{
		get
		{
			return Configuration.AwayKickEnabled.Value;
		}
		set
		{
			Configuration.AwayKickEnabled.Value = value;
		}
	}

	public float AwayKickMinutes
	{
		get
		{
			return Configuration.AwayKickMinutes.Value;
		}
		set
		{
			Configuration.AwayKickMinutes.Value = value;
		}
	}

	/// <summary>
	/// Joins are checked by the world's own join verifier as well.
	/// </summary>
	public bool UseCustomJoinVerifier { get; set; }

	/// <summary>
	/// Cloud variables: users whose variable is true may join, whose deny variable is true may not,
	/// and with a required variable only those who have it set may join.
	/// </summary>
	public string AllowUserCloudVariable { get; set; }

	public string DenyUserCloudVariable { get; set; }

	public string RequiredUserJoinCloudVariable { get; set; }

	public string RequiredUserJoinCloudVariableDenyMessage { get; set; }

	/// <summary>
	/// The sessions this one was opened from.
	/// </summary>
	public List<string> ParentSessionIds { get; set; }

	/// <summary>
	/// The world is saved when it closes.
	/// </summary>
	public bool SaveOnExit { get; set; }

	/// <summary>
	/// The world runs every stage of its update even with nobody in it.
	/// </summary>
	public bool ForceFullUpdateCycle { get; set; }

	/// <summary>
	/// Privileged code (file and process access) may run in the world.
	/// </summary>
	public bool UnsafeMode { get; set; }

	/// <summary>
	/// The ID of the saved world this session is of.
	/// </summary>
	public string CorrespondingWorldId { get; set; }

	/// <summary>
	/// The record the world is saved to.
	/// </summary>
	public Store.Record CorrespondingRecord { get; set; }

	public Uri RecordURL => CorrespondingRecord?.GetUrl(Engine.PlatformProfile);

	/// <summary>
	/// The world this one was opened from, which focus goes back to when it closes.
	/// </summary>
	public World Parent { get; set; }

	public World ParentWorld => Parent;

	public bool FocusedInEngine => Engine?.WorldManager?.FocusedWorld == this;

	/// <summary>
	/// Worlds open beyond the local network are announced through the cloud.
	/// </summary>
	public bool AnnounceOnWAN => AccessLevel > SessionAccessLevel.LAN && !HideFromListing;

	/// <summary>
	/// Set once every listener of the session registered its global address.
	/// </summary>
	public bool AllGlobalUrisRegistered { get; internal set; } = true;

	/// <summary>
	/// Raised when the addresses the session can be joined at changed.
	/// </summary>
	public event Action<World> SessionURLsChanged;

	public void NotifySessionURLsChanged()
	{
		SessionURLsChanged?.Invoke(this);
	}

	private static string GenerateSessionId()
	{
		return "S-" + Guid.NewGuid().ToString();
	}

	/// <summary>
	/// A new version of the synchronized state.
	/// </summary>
	public void IncrementStateVersion()
	{
		stateVersion++;
	}

	/// <summary>
	/// Takes the authority's state version when it's ahead.
	/// </summary>
	public void UpdateStateVersion(ulong version)
	{
		if (version > stateVersion)
		{
			stateVersion = version;
		}
	}

	/// <summary>
	/// Ends a synchronization cycle; the next changes go into the next tick.
	/// </summary>
	public void FinishSyncCycle()
	{
		syncTick++;
	}

	/// <summary>
	/// Lets the user (by cloud ID) join even where the access level would not.
	/// </summary>
	public void AllowUserToJoin(string userId)
	{
		lock (allowedUsers)
		{
			allowedUsers.Add(userId);
		}
	}

	public bool IsUserAllowed(string userId)
	{
		lock (allowedUsers)
		{
			return userId != null && allowedUsers.Contains(userId);
		}
	}

	/// <summary>
	/// The cloud IDs of the users let in by <see cref="AllowUserToJoin"/>.
	/// </summary>
	public List<string> GetAllowedUserList()
	{
		lock (allowedUsers)
		{
			return allowedUsers.ToList();
		}
	}

	/// <summary>
	/// Invites from the contact are answered with an invite to this session.
	/// </summary>
	public void AddInviteRequestHandler(string contactUserId)
	{
		AllowUserToJoin(contactUserId);
	}

	/// <summary>
	/// The world waits for the host to grant the join; the joiner goes on with the handshake, and
	/// the grant (or a failure) ends the wait.
	/// </summary>
	public void WaitForJoinGrant()
	{
		InitState = InitializationState.WaitingForJoinGrant;
	}

	/// <summary>
	/// The host let this machine in; the joining thread goes on.
	/// </summary>
	internal void GrantJoin()
	{
		lock (joinGrantLock)
		{
			joinGranted = true;
			System.Threading.Monitor.PulseAll(joinGrantLock);
		}
	}

	/// <summary>
	/// A joined world starts taking the host's state: the allocation seed and the key the full
	/// state is sent with.
	/// </summary>
	public void StartDataModelInit(int seed, byte[] fullMessageKey, byte[] fullMessageInit)
	{
		GrantJoin();
		IsAuthority = false;
		IsSynchronized = true;
		// The state versions are the authority's from here on; those this world counted while it
		// waited would hold its changes back at the host.
		stateVersion = 0;
		InitState = InitializationState.InitializingDataModel;
		State = WorldState.Initializing;
	}

	/// <summary>
	/// The host's state is in: the world runs.
	/// </summary>
	public void StartRunning()
	{
		InitState = InitializationState.Finished;
		State = WorldState.Running;
	}

	/// <summary>
	/// The connection to the host closed: a joined world fails.
	/// </summary>
	public void HostConnectionClosed()
	{
		if (IsAuthority)
		{
			return;
		}
		UniLog.Log($"Host connection closed for {this}");
		if (InitState != InitializationState.Finished)
		{
			InitState = InitializationState.Failed;
		}
		State = WorldState.Failed;
		// The session is over for this world: its changes are no longer recorded for it.
		IsSynchronized = false;
		GrantJoin();
	}

	public User TryGetUser(RefID userId)
	{
		return ReferenceController.GetObjectOrNull(userId) as User;
	}

	/// <summary>
	/// The user present in the world with the cloud user ID.
	/// </summary>
	public User GetUserByUserId(string userId)
	{
		if (userId == null)
		{
			return null;
		}
		foreach (User user in users.Values)
		{
			if (user.UserID == userId)
			{
				return user;
			}
		}
		return null;
	}

	public bool TryGetUser(string userId, out User user)
	{
		user = GetUserByUserId(userId);
		return user != null;
	}

	/// <summary>
	/// Adds the users the filter takes (all, without one) to the list.
	/// </summary>
	public void GetUsers(List<User> list, Predicate<User> filter = null)
	{
		foreach (User user in users.Values)
		{
			if (filter == null || filter(user))
			{
				list.Add(user);
			}
		}
	}

	/// <summary>
	/// Adds to the list every user other than the local user and those given.
	/// </summary>
	public void GetOthers(IReadOnlyList<User> exclude, List<User> list)
	{
		foreach (User user in users.Values)
		{
			if (user != LocalUser && !exclude.Contains(user))
			{
				list.Add(user);
			}
		}
	}

	/// <summary>
	/// Replaces the users in the list with every other user but the local one (those the filter
	/// takes); the list must be a writable one.
	/// </summary>
	public void SwapForOthers(IReadOnlyList<User> list, Predicate<User> filter)
	{
		IList<User> writable = (IList<User>)list;
		List<User> others = new List<User>();
		foreach (User user in users.Values)
		{
			if (user != LocalUser && !writable.Contains(user) && (filter == null || filter(user)))
			{
				others.Add(user);
			}
		}
		writable.Clear();
		foreach (User user in others)
		{
			writable.Add(user);
		}
	}

	/// <summary>
	/// Removes the user from the world: the world events hear of it, then the user goes.
	/// </summary>
	public void RemoveUser(User user)
	{
		if (user == null || user.IsDisposed || user.World != this)
		{
			return;
		}
		UserLeft?.Invoke(user);
		RaiseWorldEvent(WorldEvent.OnUserLeft, (IWorldEventReceiver r) => r.OnUserLeft(user));
		users.Remove(user.ReferenceID);
		userSpawns.Remove(user);
		user.Dispose();
	}

	/// <summary>
	/// The session's public description, as the world is now.
	/// </summary>
	public SessionInfo GenerateSessionInfo()
	{
		SessionInfo info = new SessionInfo();
		UpdateSessionInfo(info);
		return info;
	}

	/// <summary>
	/// Writes the world's current description into the info; true when anything in it changed.
	/// </summary>
	public bool UpdateSessionInfo(SessionInfo info)
	{
		bool changed = false;
		void Set<T>(T value, T current, Action<T> set)
		{
			if (!EqualityComparer<T>.Default.Equals(value, current))
			{
				set(value);
				changed = true;
			}
		}
		Set(Name, info.Name, v => info.Name = v);
		Set(Description, info.Description, v => info.Description = v);
		Set(SessionId, info.SessionId, v => info.SessionId = v);
		Set(AccessLevel, info.AccessLevel, v => info.AccessLevel = v);
		Set(HideFromListing, info.HideFromListing, v => info.HideFromListing = v);
		Set(MaxUsers, info.MaxUsers, v => info.MaxUsers = v);
		Set(MobileFriendly, info.MobileFriendly, v => info.MobileFriendly = v);
		Set(HostUser?.UserID, info.HostUserId, v => info.HostUserId = v);
		Set(HostUser?.UserSessionId, info.HostUserSessionId, v => info.HostUserSessionId = v);
		Set(HostUser?.MachineID, info.HostMachineId, v => info.HostMachineId = v);
		Set(HostUser?.UserName, info.HostUsername, v => info.HostUsername = v);
		Set(HostUser?.ThumbnailUrl.Value?.ToString(), info.ThumbnailUrl, v => info.ThumbnailUrl = v);
		Set(Engine?.UniverseId, info.UniverseId, v => info.UniverseId = v);
		Set(Engine.VersionNumber, info.AppVersion, v => info.AppVersion = v);
		Set(Engine?.InputInterface?.HeadOutputDevice == Renderite.Shared.HeadOutputDevice.Headless, info.HeadlessHost, v => info.HeadlessHost = v);
		Set(UserCount, info.JoinedUsers, v => info.JoinedUsers = v);
		Set(ParentSessionIds, info.ParentSessionIds, v => info.ParentSessionIds = v);
		Set(AllUsers.Count((User u) => u.IsPresent), info.ActiveUsers, v => info.ActiveUsers = v);
		// What a joiner checks to tell whether it can join: the data model of the world's assemblies.
		Set(GlobalTypeRegistry.SystemCompatibilityHash, info.SystemCompatibilityHash, v => info.SystemCompatibilityHash = v);
		string assemblies = string.Join(";", Types.Assemblies.Select((AssemblyTypeRegistry r) => r.AssemblyName + ":" + r.CompatibilityHash));
		string compatibilityHash = Convert.ToBase64String(CryptoHelper.HashData(System.Text.Encoding.UTF8.GetBytes(assemblies)));
		if (compatibilityHash != info.CompatibilityHash)
		{
			info.CompatibilityHash = compatibilityHash;
			info.DataModelAssemblies = Types.Assemblies.Select((AssemblyTypeRegistry r) => new AssemblyInfo { Name = r.AssemblyName, CompatibilityHash = r.CompatibilityHash }).ToList();
			changed = true;
		}
		// The addresses the session's listeners can be joined at, by which a session found by its
		// ID is joined.
		List<string> urls = new List<string>();
		foreach (IListener listener in Session?.Connections?.Listener?.Listeners ?? new List<IListener>())
		{
			urls.AddRange(listener.LocalUris.Select((Uri u) => u.ToString()));
			if (listener.GlobalUrisReady)
			{
				urls.AddRange(listener.GlobalUris.Select((Uri u) => u.ToString()));
			}
		}
		if (!urls.SequenceEqual(info.SessionURLs))
		{
			info.SessionURLs = urls;
			changed = true;
		}
		HashSet<string> tags = new HashSet<string>(Tags);
		if (!tags.SetEquals(info.Tags))
		{
			info.Tags = tags;
			changed = true;
		}
		List<SessionUser> sessionUsers = AllUsers.Select((User u) => new SessionUser
		{
			UserID = u.UserID,
			Username = u.UserName,
			IsPresent = u.IsPresent
		}).ToList();
		if (sessionUsers.Count != info.SessionUsers.Count || sessionUsers.Where((SessionUser u, int i) => u.UserID != info.SessionUsers[i].UserID || u.Username != info.SessionUsers[i].Username || u.IsPresent != info.SessionUsers[i].IsPresent).Any())
		{
			info.SessionUsers = sessionUsers;
			changed = true;
		}
		// What a joining engine checks its own types against (IsCompatible): the world's data model
		// assemblies and the hash of the set, as the join challenge sends them.
		Set(GlobalTypeRegistry.SystemCompatibilityHash, info.SystemCompatibilityHash, v => info.SystemCompatibilityHash = v);
		if (info.DataModelAssemblies == null)
		{
			info.DataModelAssemblies = Types.Assemblies.Select((AssemblyTypeRegistry r) => new AssemblyInfo
			{
				Name = r.AssemblyName,
				CompatibilityHash = r.CompatibilityHash
			}).ToList();
			info.CompatibilityHash = Convert.ToBase64String(CryptoHelper.HashData(System.Text.Encoding.UTF8.GetBytes(string.Join(";", info.DataModelAssemblies.Select((AssemblyInfo a) => a.Name + ":" + a.CompatibilityHash)))));
			changed = true;
		}
		if (CorrespondingWorldId != null && RecordId.TryParse(CorrespondingWorldId, out RecordId worldId))
		{
			Set<RecordId?>(worldId, info.CorrespondingWorldId, v => info.CorrespondingWorldId = v);
		}
		if (changed)
		{
			info.LastUpdate = DateTime.UtcNow;
		}
		return changed;
	}

	/// <summary>
	/// A new record for the world, owned by the owner, that it will be saved to.
	/// </summary>
	public Store.Record CreateNewRecord(string ownerId)
	{
		Store.Record record = new Store.Record();
		record.OwnerId = ownerId;
		record.RecordId = RecordHelper.GenerateRecordID();
		record.Name = Name;
		record.Description = Description;
		record.RecordType = "world";
		record.Tags = new HashSet<string>(Tags);
		return record;
	}
}
