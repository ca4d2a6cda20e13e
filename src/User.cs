using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// A user in a world: who they are, the range of RefIDs their machine allocates from, and the
/// user components that belong to them.
/// </summary>
public partial class User : ContainerWorker<UserComponent>
{
	/// <summary>
	/// A request to remove the user from the session, which the host carries out.
	/// </summary>
	public enum KickRequestState
	{
		None,
		Kick,
		KickAndRevokeInvite
	}

	public readonly SyncRef<PermissionSet> role;

	public readonly Sync<bool> silence;

	public readonly Sync<KickRequestState> kickRequest;

	public readonly Sync<bool> banRequest;

	public readonly Sync<bool> editMode;

	public readonly Sync<bool> recordingVoiceMessage;

	protected readonly Sync<HeadOutputDevice> headDevice;

	protected readonly Sync<Platform> platform;

	protected readonly Sync<bool> vrActive;

	protected readonly Sync<bool> kioskMode;

	protected readonly Sync<bool> isPresent;

	protected readonly Sync<bool> isPresentInWorld;

	protected readonly Sync<bool> isLive;

	protected readonly Sync<bool> defaultSpectator;

	protected readonly Sync<bool> hideInScreenshots;

	protected readonly Sync<bool> mediaMetadataOptOut;

	protected readonly Sync<VoiceMode> voiceMode;

	protected readonly Sync<float> fps;

	protected readonly Sync<DateTime> sessionJoinTimestamp;

	public readonly Sync<bool> EyeTracking;

	public readonly Sync<bool> PupilTracking;

	/// <summary>
	/// The mouth tracking parameter groups the user's device gives, as bits of
	/// <see cref="MouthParameterGroup"/>.
	/// </summary>
	protected readonly Sync<ulong> mouthTrackingParameters;

	/// <summary>
	/// What the user's machine tells the others of itself, by key.
	/// </summary>
	public readonly SyncDictionary<string, SyncVar> Metadata;

	/// <summary>
	/// The user's input devices, by name.
	/// </summary>
	public readonly SyncList<SyncVar> Devices;

	/// <summary>
	/// The user's figures of their connection, by name.
	/// </summary>
	public readonly SyncDictionary<string, SyncVar> NetworkStats;

	private UserRoot root;

	private float localVolume = 1f;

	private ulong lastDownloadedBytes;

	private ulong lastUploadedBytes;

	private DateTime lastStatsCommit = DateTime.UtcNow;

	public PermissionSet Role
	{
		get
		{
			return role.Target;
		}
		set
		{
			role.Target = value;
		}
	}

	/// <summary>
	/// The root of the user's presence in the world, set when a user root for them starts.
	/// </summary>
	public UserRoot Root => root != null && !root.IsRemoved ? root : null;

	public bool IsSilenced
	{
		get
		{
			return silence.Value;
		}
		set
		{
			silence.Value = value;
		}
	}

	public bool EditMode
	{
		get
		{
			return editMode.Value;
		}
		set
		{
			editMode.Value = value;
		}
	}

	public bool RecordingVoiceMessage
	{
		get
		{
			return recordingVoiceMessage.Value;
		}
		set
		{
			recordingVoiceMessage.Value = value;
		}
	}

	public HeadOutputDevice HeadDevice => headDevice.Value;

	public Platform Platform => platform.Value;

	public bool VR_Active => vrActive.Value;

	public bool KioskMode => kioskMode.Value;

	/// <summary>
	/// Whether the user is at their machine (the headset worn, the window in use).
	/// </summary>
	public bool IsPresent => isPresent.Value;

	/// <summary>
	/// Whether the user is present and this world is the one they are in.
	/// </summary>
	public bool IsPresentInWorld => isPresentInWorld.Value;

	public bool IsLive => isLive.Value;

	/// <summary>
	/// The user joined as a spectator unless given another role.
	/// </summary>
	public bool DefaultSpectator => defaultSpectator.Value;

	public bool HideInScreenshots => hideInScreenshots.Value;

	public bool MediaMetadataOptOut => mediaMetadataOptOut.Value;

	/// <summary>
	/// How far the user's voice carries, as they set it.
	/// </summary>
	public VoiceMode VoiceMode => voiceMode.Value;

	/// <summary>
	/// The voice mode the local user hears the user with: the local override, else theirs.
	/// </summary>
	public VoiceMode ActiveVoiceMode => LocalVoiceModeOverride ?? VoiceMode;

	public float FPS => fps.Value;

	public DateTime SessionJoinTimestamp => sessionJoinTimestamp.Value;

	public bool MouthTracking => mouthTrackingParameters.Value != 0;

	public bool SupportsMouthTrackingParameter(MouthParameterGroup group)
	{
		return (mouthTrackingParameters.Value & (1UL << (int)group)) != 0;
	}

	/// <summary>
	/// Only on this machine: how loud the user is heard, and the voice mode they're heard with.
	/// </summary>
	public float LocalVolume
	{
		get
		{
			return localVolume;
		}
		set
		{
			localVolume = MathX.Clamp01(value);
		}
	}

	public VoiceMode? LocalVoiceModeOverride { get; set; }

	/// <summary>
	/// Only on this machine: the user is blocked from being rendered, heard or collided with.
	/// </summary>
	public bool IsRenderingLocallyBlocked { get; set; }

	public bool IsAudioLocallyBlocked { get; set; }

	public bool IsCollisionLocallyBlocked { get; set; }

	/// <summary>
	/// The user has their own avatar, not one given by the world's proxy.
	/// </summary>
	public bool HasProxyAvatar { get; set; }

	/// <summary>
	/// The IDs of the user on other platforms, by platform.
	/// </summary>
	public Dictionary<string, string> ExtraUserIds { get; } = new Dictionary<string, string>();

	/// <summary>
	/// Every ID the user is known by: account, machine, other platforms.
	/// </summary>
	public IEnumerable<string> UniqueIds
	{
		get
		{
			if (!string.IsNullOrEmpty(UserID))
			{
				yield return UserID;
			}
			if (!string.IsNullOrEmpty(MachineID))
			{
				yield return MachineID;
			}
			foreach (KeyValuePair<string, string> id in ExtraUserIds)
			{
				yield return id.Key + ":" + id.Value;
			}
		}
	}

	/// <summary>
	/// The distance of the user's head from the local user's head.
	/// </summary>
	public float DistanceToLocalUserHead
	{
		get
		{
			UserRoot localRoot = World.LocalUser.Root;
			if (Root == null || localRoot == null)
			{
				return float.MaxValue;
			}
			return MathX.Distance(Root.HeadPosition, localRoot.HeadPosition);
		}
	}

	/// <summary>
	/// The connection to the user, as the session measures it.
	/// </summary>
	public int Ping { get; set; }

	public float PacketLoss { get; set; }

	public int QueuedMessages { get; set; }

	public ulong DownloadedBytes { get; set; }

	public ulong UploadedBytes { get; set; }

	/// <summary>
	/// Bytes a second since the last <see cref="CommitMessageStats"/>, and the most seen.
	/// </summary>
	public float DownloadSpeed { get; private set; }

	public float UploadSpeed { get; private set; }

	public float DownloadMax { get; private set; }

	public float UploadMax { get; private set; }

	public DateTime LastSyncMessage { get; set; }

	/// <summary>
	/// Messages of each kind sent to or received from the user since the last commit.
	/// </summary>
	public int ImmediateDeltaCount { get; set; }

	public int ImmediateControlCount { get; set; }

	public int ImmediateStreamCount { get; set; }

	public int ImmediateDirectCount { get; set; }

	public int DeltaCount { get; private set; }

	public int ControlCount { get; private set; }

	public int StreamCount { get; private set; }

	public int DirectCount { get; private set; }

	/// <summary>
	/// The key of the avatar the user is allowed to wear, and the last one that was used.
	/// </summary>
	public string AvatarAccessKey
	{
		get
		{
			return avatarAccessKeyValue;
		}
		set
		{
			avatarAccessKeyValue = value;
			HasNewAvatarAccessKey = true;
		}
	}

	private string avatarAccessKeyValue;

	public bool HasNewAvatarAccessKey { get; private set; }

	public string LastAvatarAccessKey
	{
		get
		{
			return lastAvatarAccessKey;
		}
		set
		{
			lastAvatarAccessKey = value;
			HasNewAvatarAccessKey = false;
		}
	}

	private string lastAvatarAccessKey;

	/// <summary>
	/// Asks the host to remove the user from the session.
	/// </summary>
	public void Kick(KickRequestState request = KickRequestState.Kick)
	{
		kickRequest.Value = request;
	}

	/// <summary>
	/// Asks the host to ban the user from its sessions.
	/// </summary>
	public void Ban()
	{
		banRequest.Value = true;
	}

	public void SetNetworkStatistic<T>(string name, T value)
	{
		if (!NetworkStats.TryGetElement(name, out SyncVar stat))
		{
			stat = NetworkStats.Add(name);
		}
		stat.SetValue(value);
	}

	public bool HasNetworkStatistic(string name)
	{
		return NetworkStats.ContainsKey(name);
	}

	/// <summary>
	/// Turns the byte counts and message counts since the last commit into speeds and totals.
	/// </summary>
	public void CommitMessageStats()
	{
		DateTime now = DateTime.UtcNow;
		float seconds = (float)(now - lastStatsCommit).TotalSeconds;
		if (seconds <= 0f)
		{
			return;
		}
		DownloadSpeed = (DownloadedBytes - Math.Min(lastDownloadedBytes, DownloadedBytes)) / seconds;
		UploadSpeed = (UploadedBytes - Math.Min(lastUploadedBytes, UploadedBytes)) / seconds;
		DownloadMax = Math.Max(DownloadMax, DownloadSpeed);
		UploadMax = Math.Max(UploadMax, UploadSpeed);
		lastDownloadedBytes = DownloadedBytes;
		lastUploadedBytes = UploadedBytes;
		lastStatsCommit = now;
		DeltaCount = ImmediateDeltaCount;
		ControlCount = ImmediateControlCount;
		StreamCount = ImmediateStreamCount;
		DirectCount = ImmediateDirectCount;
		ImmediateDeltaCount = 0;
		ImmediateControlCount = 0;
		ImmediateStreamCount = 0;
		ImmediateDirectCount = 0;
	}

	/// <summary>
	/// The user root of the user started: it is their root from now on.
	/// </summary>
	internal void RegisterUserRoot(UserRoot userRoot)
	{
		root = userRoot;
	}

	internal void UnregisterUserRoot(UserRoot userRoot)
	{
		if (root == userRoot)
		{
			root = null;
		}
	}

	/// <summary>
	/// Fills the local user's fields from this machine: who they are, their devices and platform.
	/// </summary>
	internal void SetupLocalUser(Engine engine)
	{
		sessionJoinTimestamp.Value = DateTime.UtcNow;
		isPresent.Value = true;
		if (engine == null)
		{
			return;
		}
		UserName = engine.LocalUserName;
		UserID = engine.Cloud?.CurrentUserID;
		MachineID = engine.LocalDB?.MachineID;
		platform.Value = engine.Platform;
		if (engine.InputInterface != null)
		{
			headDevice.Value = engine.InputInterface.HeadOutputDevice;
			vrActive.Value = engine.InputInterface.VR_Active;
		}
	}

	/// <summary>
	/// The local user's figures that change as the world runs: its frame rate, presence and VR.
	/// </summary>
	internal void UpdateLocalState()
	{
		if (World.Time.Delta > 0f)
		{
			fps.Value = 1f / World.Time.SmoothDelta;
		}
		isPresentInWorld.Value = IsPresent && World.Focus == World.WorldFocus.Focused;
		if (Engine.InputInterface != null)
		{
			vrActive.Value = Engine.InputInterface.VR_Active;
		}
	}
	protected readonly Sync<string> userName;

	protected readonly Sync<string> userID;

	protected readonly Sync<string> machineID;

	protected readonly Sync<string> userSessionId;

	protected readonly Sync<byte> allocationID;

	protected readonly Sync<ulong> allocationIDStart;

	public string UserName
	{
		get
		{
			return userName.Value;
		}
		set
		{
			userName.Value = value;
		}
	}

	public string UserID
	{
		get
		{
			return userID.Value;
		}
		set
		{
			userID.Value = value;
		}
	}

	public string MachineID
	{
		get
		{
			return machineID.Value;
		}
		set
		{
			machineID.Value = value;
		}
	}

	public string UserSessionId
	{
		get
		{
			return userSessionId.Value;
		}
		set
		{
			userSessionId.Value = value;
		}
	}

	/// <summary>
	/// The user byte of the RefIDs this user's machine allocates.
	/// </summary>
	public byte AllocationID => allocationID.Value;

	/// <summary>
	/// IDs of this user's byte below this position were allocated before the user got the range.
	/// </summary>
	public ulong AllocationIDStart => allocationIDStart.Value;

	/// <summary>
	/// Whether the user left the world (and was disposed).
	/// </summary>
	public bool IsDestroyed => IsRemoved;

	public bool IsHost => World.HostUser == this;

	public bool IsLocalUser => World.LocalUser == this;

	public override bool IsPersistent => false;

	/// <summary>
	/// Sets the user up in the world with its allocation range; the world calls this when the
	/// user enters its user bag.
	/// </summary>
	internal void Initialize(World world, byte allocationID)
	{
		InitializeWorker(world);
		InitializeComponentBag();
		InitializeStreams();
		this.allocationID.Value = allocationID;
		allocationIDStart.Value = world.ReferenceController.PeekID().User == allocationID ? world.ReferenceController.PeekID().Position : 0;
		EndInitializationStageForMembers();
	}

	public override string ToString()
	{
		return $"User {UserName} ({ReferenceID})";
	}
}
