/*
 * Tracks how one world's session is advertised. Each update it refreshes the SessionInfo from the
 * world, and when the info changes or a forced update falls due, it pushes the info to the cloud
 * and picks broadcast targets from the access level. Hub broadcasts, LAN announcements and the
 * public listing each keep a last state, so a dropped audience gets an ended message or a removal.
 * Public re-announcements and metadata pushes are throttled to AnnounceInterval, and Remove ends
 * every listing the session made.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class SessionData
{
	public static TimeSpan AnnounceInterval => TimeSpan.FromSeconds(15.0);

	public EngineSkyFrostInterface Cloud => Engine.Cloud;

	public Engine Engine => Announcer.Engine;

	public SessionAnnouncer Announcer { get; private set; }

	public World World { get; private set; }

	public SessionInfo Info { get; private set; }

	/// <summary>
	/// Hub target of the last full update's broadcast; compared with the new one so the old
	/// audience gets an ended message.
	/// </summary>
	private BroadcastTarget lastBroadcastTarget;

	private bool lastBroadcastOnLAN;

	private DateTime lastLANbroadcast;

	private DateTime lastWANannounce;

	private bool lastPublicAnnounced;

	private DateTime lastPublicAnnoucement;

	/// <summary>
	/// Set when a public session changes after its first announcement;
	/// CheckScheduledPublicAnnoucement sends it once 15 seconds have passed since the last one.
	/// </summary>
	private bool schedulePublicAnnouncement;

	private DateTime lastMetadataAnnoucement;

	private bool metadataAnnoucementDirty = true;
	private bool metadataAnnoucementRunning;

	/// <summary>
	/// One-shot time for a full update even without changes, set 15 seconds after a session is
	/// first announced publicly.
	/// </summary>
	private DateTime? forceUpdateOnTime = null;

	public SessionData(SessionAnnouncer announcer, World world)
	{
		Announcer = announcer;
		World = world;
		Info = new SessionInfo();
	}

	internal void SendInfoToUser(string userId)
	{
		SendInfoToTarget(new BroadcastTarget(BroadcastGroup.Users, userId));
	}

	internal void SendInfoToConnectionId(string connectionId)
	{
		SendInfoToTarget(new BroadcastTarget(BroadcastGroup.User, connectionId));
	}

	internal void SendInfoToTarget(BroadcastTarget target)
	{
		// Nothing is sent for a session without an id, one hidden from listing, or one below
		// Contacts access; except for ContactsPlus, only the authority sends.
		if (Info?.SessionId == null)
		{
			return;
		}

		if (Info.HideFromListing)
		{
			return;
		}

		if (Info.AccessLevel < SessionAccessLevel.Contacts)
		{
			return;
		}

		if (Info.AccessLevel != SessionAccessLevel.ContactsPlus && !World.IsAuthority)
		{
			return;
		}

		Task.Run(async () => await Cloud.HubClient.BroadcastSession(Info, target).ConfigureAwait(continueOnCapturedContext: false));
	}

	private void CheckScheduledPublicAnnoucement()
	{
		if (schedulePublicAnnouncement && DateTime.UtcNow - lastPublicAnnoucement > AnnounceInterval)
		{
			Announcer.SchedulePublicAnnoucement(Info);
			lastPublicAnnoucement = DateTime.UtcNow;
			schedulePublicAnnouncement = false;
		}
	}

	internal void Update()
	{
		bool announceOnWAN = World.AnnounceOnWAN;

		// Global refresh for "WAN Announcement" - only when authoritative
		if (World.IsAuthority)
		{
			if (announceOnWAN && DateTime.UtcNow - lastWANannounce >= AnnounceInterval)
			{
				var listeners = World.Session?.Connections?.Listener.Listeners;
				if (listeners != null)
				{
					foreach (var listener in listeners)
					{
						listener.GlobalAnnounceRefresh();
					}
				}
				lastWANannounce = DateTime.UtcNow;
			}
		}

		bool sessionChanged = false;
		try
		{
			// An exception here is logged and the info is treated as unchanged.
			sessionChanged = World.UpdateSessionInfo(Info);
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception updating session info: {ex}");
		}
		if (sessionChanged)
		{
			metadataAnnoucementDirty = true;
		}

		// Until the world gives the session an id, nothing is announced.
		if (Info.SessionId == null)
		{
			return;
		}

		if (World.IsAuthority)
		{
			CheckScheduledPublicAnnoucement();
		}

		bool forceUpdate = false;
		if (forceUpdateOnTime != null && forceUpdateOnTime.Value <= DateTime.UtcNow)
		{
			forceUpdate = true;
			forceUpdateOnTime = null;
		}

		if (announceOnWAN && World.IsAuthority)
		{
			TimeSpan sinceMetadataAnnouncement = DateTime.UtcNow - lastMetadataAnnoucement;
			// Metadata goes out at least once per status heartbeat, and sooner after a change but
			// no more than once per AnnounceInterval; a push still running blocks a new one.
			if (sinceMetadataAnnouncement >= UserStatus.StatusHeartbeat || metadataAnnoucementDirty && sinceMetadataAnnouncement >= AnnounceInterval)
			{
				if (!metadataAnnoucementRunning)
				{
					Task.Run(async () =>
					{
						try
						{
							metadataAnnoucementRunning = true;
							await Cloud.Sessions.UpdateSessionMetadata(Info.GetMetadata()).ConfigureAwait(false);
						}
						catch (Exception ex)
						{
							UniLog.Log($"Exception in updating session metadata:\n{ex}");
						}
						finally
						{
							metadataAnnoucementRunning = false;
						}
					});

					// The dirty flag and timestamp are reset at once, not when the push completes,
					// so a failed push waits for the next interval.
					metadataAnnoucementDirty = false;
					lastMetadataAnnoucement = DateTime.UtcNow;
				}
			}
		}

		// Unchanged info only refreshes the LAN announcement per BroadcastInterval, then stops
		// unless the forced update has fallen due.
		if (sessionChanged == false)
		{
			if (lastBroadcastOnLAN && DateTime.UtcNow - lastLANbroadcast > LAN_SessionAnnouncer.BroadcastInterval)
			{
				BroadcastOnLAN();
			}
			if (!forceUpdate)
			{
				return;
			}
		}

		Cloud.Sessions.UpdateSessionInfo(Info, force: true);

		BroadcastTarget target = null;
		bool announceOnLAN = false;
		bool announcePublic = false;
		if (!Info.HideFromListing)
		{
			switch (Info.AccessLevel)
			{
				// Private sessions go only to the allowed users, as a sorted list, and only when
				// there is at least one.
				case SessionAccessLevel.Private:
					if (World.IsAuthority)
					{
						List<string> allowedUserList = World.GetAllowedUserList();
						if (allowedUserList.Count > 0)
						{
							allowedUserList.Sort();
							target = new BroadcastTarget(BroadcastGroup.Users, allowedUserList);
						}
					}

					break;
				case SessionAccessLevel.LAN:
					announceOnLAN = true;
					break;
				case SessionAccessLevel.Contacts:
					if (World.IsAuthority)
					{
						target = BroadcastTarget.ALL_CONTACTS;
					}

					break;
				case SessionAccessLevel.ContactsPlus:
					var key = World.Configuration.BroadcastKey.Value;
					if (World.IsAuthority && !string.IsNullOrEmpty(key))
					{
						target = new BroadcastTarget(BroadcastGroup.BroadcastKey, key);
					}

					break;
				case SessionAccessLevel.RegisteredUsers:
				case SessionAccessLevel.Anyone:
					if (World.IsAuthority)
					{
						target = BroadcastTarget.PUBLIC;
						announceOnLAN = true;
						announcePublic = true;
					}

					break;
			}
		}

		if (target != null || lastBroadcastTarget != null)
		{
			Task.Run(async () =>
			{
				try
				{
					if (Cloud.HubClient == null)
					{
						UniLog.Warning($"HubClient is null when trying to broadcast session info");
						return;
					}
					if (target != null)
					{
						await Cloud.HubClient.BroadcastSession(Info, target);
					}

					// After the new target is sent, a different earlier target is told the session
					// ended; with no new target, only the ended message goes out.
					if (target != lastBroadcastTarget && lastBroadcastTarget != null)
					{
						await Cloud.HubClient.BroadcastSessionEnded(Info.SessionId, Info.LastUpdate, lastBroadcastTarget);
					}

					lastBroadcastTarget = target;
				}
				catch (Exception ex)
				{
					UniLog.Error($"Exception broadcasting session info: {ex}");
				}
			});
		}

		if (announceOnLAN)
		{
			BroadcastOnLAN();
		}
		else if (lastBroadcastOnLAN)
		{
			Announcer.LAN_Announcer.AnnounceSessionEnded(Info.SessionId, Info.LastUpdate);
		}

		lastBroadcastOnLAN = announceOnLAN;
		if (announcePublic)
		{
			if (!lastPublicAnnounced)
			{
				// The first public announcement is queued at once and a full update is forced 15
				// seconds later; later changes only set the flag, so a change at t=3 is sent by
				// the first check after t=15.
				Announcer.SchedulePublicAnnoucement(Info);
				lastPublicAnnoucement = DateTime.UtcNow;
				lastPublicAnnounced = true;
				forceUpdateOnTime = DateTime.UtcNow.AddSeconds(15.0);
			}
			else
			{
				schedulePublicAnnouncement = true;
			}

			return;
		}

		// A session that left public access drops any pending re-announcement and, if it was
		// listed, is queued for removal.
		schedulePublicAnnouncement = false;
		if (lastPublicAnnounced)
		{
			Announcer.SchedulePublicAnnoucementRemoval(Info.SessionId);
			lastPublicAnnounced = false;
		}
	}

	private void BroadcastOnLAN()
	{
		lastLANbroadcast = DateTime.UtcNow;
		Announcer.LAN_Announcer.AnnounceSession(Info);
	}

	internal async Task Remove()
	{
		if (Info.SessionId == null)
		{
			return;
		}

		// LastUpdate is stamped so the ended messages below carry the removal time.
		Info.LastUpdate = DateTime.UtcNow;
		Cloud.Sessions.RemoveSession(Info.SessionId, DateTime.MaxValue, true);
		if (lastBroadcastOnLAN)
		{
			Announcer.LAN_Announcer.AnnounceSessionEnded(Info.SessionId, Info.LastUpdate);
		}

		if (lastPublicAnnounced)
		{
			Announcer.SchedulePublicAnnoucementRemoval(Info.SessionId);
			lastPublicAnnounced = false;
		}

		if (lastBroadcastTarget != null)
		{
			await Task.Run(async () => await Cloud.HubClient.BroadcastSessionEnded(Info.SessionId, Info.LastUpdate, lastBroadcastTarget).ConfigureAwait(continueOnCapturedContext: false)).ConfigureAwait(continueOnCapturedContext: false);
		}
	}
}
