/*
 * Feeds the user status manager with engine state: presence from input activity, session type and
 * output device from the head device, and the sessions this client announces. BeginUpdate pings
 * the online-instance stat at most once per ONLINE_STATUS_SECONDS and reports whether world focus
 * changed. UpdateSessions rebuilds the status session list only when it differs from what the
 * announcer reports. Cloud session events are hooked after engine init, and they bump
 * LastSessionChangeTimestamp only for sessions of locally open worlds. Sign-in restores the last
 * online status from a cloud variable, and status changes are written back to that variable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

public class EngineStatusSource : IUserStatusSource
{
	private World _lastFocusedWorld;

	private DateTime lastOnlineInstanceTime;

	private Task currentOnlineInstanceTask;

	public static string ONLINE_STATUS_SETTING => "Profile.OnlineStatus";

	public static float ONLINE_STATUS_SECONDS => 60f;

	public EngineSkyFrostInterface Cloud => Engine?.Cloud;

	public Engine Engine { get; private set; }

	public UserStatusManager Status { get; private set; }

	public bool LoadingOnlineStatus { get; private set; }

	public EngineStatusSource(Engine engine, UserStatusManager status)
	{
		Engine = engine;
		Status = status;
		// Cloud is read from the engine, and this object is built inside the cloud interface's
		// constructor, so hooking session events waits until after engine init.
		engine.RunPostInit(delegate
		{
			Cloud.Sessions.SessionUpdated += OnSessionUpdated;
			Cloud.Sessions.SessionAdded += OnSessionAdded;
			Cloud.Sessions.SessionRemoved += OnSessionRemoved;
		});
		Settings.RegisterValueChanges<OnlineStatusSettings>(OnSettingsChanged);
	}

	private void OnSettingsChanged(OnlineStatusSettings settings)
	{
		// The auto-away timespan becomes the inactivity threshold that IsUserPresent compares
		// against.
		Status.AwayActivateSeconds = settings.AutoAwayTimespan.Value;
	}

	private void OnSessionRemoved(SessionInfo session)
	{
		SessionChanged(session);
	}

	private void OnSessionAdded(SessionInfo session)
	{
		SessionChanged(session);
	}

	private void OnSessionUpdated(SessionInfo session)
	{
		SessionChanged(session);
	}

	private void SessionChanged(SessionInfo info)
	{
		// Session ids are compared case-insensitively, and events for sessions with no local world
		// are ignored.
		if (Engine.WorldManager.GetWorld((World w) => string.Equals(w.SessionId, info.SessionId, StringComparison.OrdinalIgnoreCase)) != null)
		{
			LastSessionChangeTimestamp = DateTime.UtcNow;
		}
	}

	public string AppVersion => Engine.VersionString;

	public bool IsMobile => Engine.IsMobilePlatform;

	public UserSessionType SessionType
	{
		get
		{
			if (Engine.InputInterface.HeadOutputDevice != Renderite.Shared.HeadOutputDevice.Headless)
			{
				return UserSessionType.GraphicalClient;
			}
			return UserSessionType.Headless;
		}
	}

	public bool IsUserPresent
	{
		get
		{
			// The user counts as present in VR, or when the last input is newer than the away
			// timeout; e.g. with a 300 s timeout, input 120 s ago counts as present and input 400
			// s ago doesn't.
			if (Engine.InputInterface.IsUserPresentInVR || Engine.InputInterface.LastActiveSecondsAgo < Status.AwayActivateSeconds)
			{
				return true;
			}
			return false;
		}
	}

	public DateTime LastPresenceTimestamp
	{
		get
		{
			// In VR the user counts as present right now; otherwise the time of the last input
			// activity is used.
			if (!Engine.InputInterface.IsUserPresentInVR)
			{
				return Engine.InputInterface.ActivityHeuristic.LastActivity;
			}
			return DateTime.UtcNow;
		}
	}

	public DateTime LastSessionChangeTimestamp { get; private set; }

	public SkyFrost.Base.OutputDevice? OutputDevice
	{
		get
		{
			// Camera mode takes priority over desktop, and desktop over HMD; a headless client or
			// one with no active output gets null.
			if (SessionType == UserSessionType.GraphicalClient)
			{
				if (Engine.InputInterface.HeadOutputDevice.IsCameraMode())
				{
					return SkyFrost.Base.OutputDevice.Camera;
				}
				if (Engine.InputInterface.ScreenActive)
				{
					return SkyFrost.Base.OutputDevice.Desktop;
				}
				if (Engine.InputInterface.VR_Active)
				{
					return SkyFrost.Base.OutputDevice.HMD;
				}
			}
			return null;
		}
	}

	public bool BeginUpdate()
	{
		// Pings at most once per 60 s, and never while the previous ping is still running; e.g.
		// last ping 61 s ago and already finished means a new ping is sent.
		if ((DateTime.UtcNow - lastOnlineInstanceTime).TotalSeconds > (double)ONLINE_STATUS_SECONDS && (currentOnlineInstanceTask == null || currentOnlineInstanceTask.IsCompleted))
		{
			currentOnlineInstanceTask = Cloud.Stats.NotifyOnlineInstance(Engine.LocalDB.MachineID);
			lastOnlineInstanceTime = DateTime.UtcNow;
		}
		World focusedWorld = Engine.WorldManager.FocusedWorld;
		// True only on a call where the focused world differs from the one seen by the previous
		// call.
		bool result = focusedWorld != _lastFocusedWorld;
		_lastFocusedWorld = focusedWorld;
		return result;
	}

	public bool UpdateSessions(UserStatus status, bool forceUpdate)
	{
		// Both lists come from the pool and are returned on every path before the method exits.
		List<World> worlds = Pool.BorrowList<World>();
		List<SessionInfo> sessions = Pool.BorrowList<SessionInfo>();
		SessionInfo sessionInfo = null;
		Engine.WorldManager.GetWorlds(worlds);
		foreach (World world in worlds)
		{
			SessionInfo worldSession = Engine.SessionAnnouncer.GetSessionInfo(world);
			if (worldSession != null)
			{
				sessions.Add(worldSession);
				// The focused world's session is remembered so it can be flagged as current when
				// added to the status.
				if (world.Focus == World.WorldFocus.Focused)
				{
					sessionInfo = worldSession;
				}
			}
		}
		Pool.Return(ref worlds);
		// Sorting by ordinal session id gives a stable order, and the stored list was added in
		// this same order, so index i compares matching sessions.
		sessions.Sort((SessionInfo a, SessionInfo b) => string.CompareOrdinal(a.SessionId, b.SessionId));
		bool changed = false;
		if (forceUpdate)
		{
			changed = true;
		}
		else if (sessions.Count != status.Sessions.Count)
		{
			changed = true;
		}
		else
		{
			// Only access level, hidden flag and broadcast key are compared; other fields,
			// including which session is focused, don't trigger a rebuild unless forceUpdate is
			// set.
			for (int i = 0; i < sessions.Count; i++)
			{
				SessionInfo session = sessions[i];
				UserSessionMetadata userSessionMetadata = status.Sessions[i];
				if (userSessionMetadata.AccessLevel != session.AccessLevel || userSessionMetadata.SessionHidden != session.HideFromListing || userSessionMetadata.BroadcastKey != session.BroadcastKey)
				{
					changed = true;
					break;
				}
			}
		}
		if (changed)
		{
			// The list is rebuilt from scratch in sorted order, with the focused session flagged.
			status.InitializeSessionList();
			foreach (SessionInfo session in sessions)
			{
				status.AddSession(session, session == sessionInfo);
			}
		}
		Pool.Return(ref sessions);
		return changed;
	}

	public void FinishUpdate()
	{
	}

	public async void OnlineStatusChanged(OnlineStatus status)
	{
		// Writing is skipped while SignIn is loading the saved status, and when no user is signed
		// in.
		if (LoadingOnlineStatus)
		{
			return;
		}
		if (Cloud.CurrentUserID == null)
		{
			return;
		}
		await Task.Run(async delegate
		{
			try
			{
				await Cloud.Variables.WriteOwners(path: Cloud.Platform.VariablePath(SettingsCloudVariables.LAST_ONLINE_STATUS.subpath), value: status, type: SettingsCloudVariables.LAST_ONLINE_STATUS.type);
			}
			catch (Exception value)
			{
				UniLog.Error("Exception writing last online status:\n" + value, highPriorityBacktrace: true);
			}
		});
	}

	public void SignIn()
	{
		// A forced-invisible status doesn't restore the saved one.
		if (Status.ForceInvisible)
		{
			LoadingOnlineStatus = false;
			return;
		}
		LoadingOnlineStatus = true;
		Task.Run(async delegate
		{
			try
			{
				CloudResult<TimestampedCloudVariable<OnlineStatus>> cloudResult = await Cloud.Variables.ReadOwnersWithTimestamp<OnlineStatus>(path: Cloud.Platform.VariablePath(SettingsCloudVariables.LAST_ONLINE_STATUS.subpath), type: SettingsCloudVariables.LAST_ONLINE_STATUS.type);
				if (cloudResult.IsOK)
				{
					OnlineStatusSettings activeSettingAsync;
					// Polls every 100 ms until the active online-status setting belongs to the
					// signed-in user, so the restore rule uses that user's settings.
					do
					{
						await Task.Delay(100);
						activeSettingAsync = await Settings.GetActiveSettingAsync<OnlineStatusSettings>();
					}
					while (activeSettingAsync.SettingOwnerId != Cloud.CurrentUserID);
					// The setting decides from the saved value and its timestamp whether to reuse
					// it; if not, its default status applies.
					if (activeSettingAsync.UseLastStatus(cloudResult.Entity.value, cloudResult.Entity.timestamp))
					{
						Status.OnlineStatus = cloudResult.Entity.value;
					}
					else
					{
						Status.OnlineStatus = activeSettingAsync.DefaultStatus.Value;
					}
				}
				else
				{
					UniLog.Warning($"Failed to read the last online status:\n{cloudResult}");
				}
			}
			catch (Exception value)
			{
				UniLog.Error("Exception trying to load last online status:\n" + value, highPriorityBacktrace: true);
			}
			finally
			{
				// Cleared even on failure, so later status changes are written again.
				LoadingOnlineStatus = false;
			}
		});
	}

	public Task SignOut()
	{
		return Task.CompletedTask;
	}
}
