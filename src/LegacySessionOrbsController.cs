/*
 * Keeps a set of world orbs in step with the sessions the cloud client reports, and only does so
 * on the authority. A session event sets a flag and marks the component dirty. OnChanges then
 * pulls the session list, filters and ranks it, and reuses or spawns one orb per kept session. Any
 * orb that no kept session matched is removed, and the two hash sets are scratch state cleared on
 * every pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[Obsolete]
[OldTypeName("FenrefenEngine.SessionOrbsController", null)]
[Category(new string[] { "Hidden" })]
public class LegacySessionOrbsController : LegacyWorldOrbPlateManager
{
	public readonly Sync<int> MaxOrbs;

	public readonly Sync<bool> ShowHeadless;

	// Orbs claimed by a kept session during one OnChanges pass; any listed orb missing from it at
	// the end is removed.
	private HashSet<WorldOrb> _activeSessions = new HashSet<WorldOrb>();

	// Session ids already handled in the current pass, so a session listed twice gets only one
	// orb.
	private HashSet<string> _sessionIds = new HashSet<string>();

	private volatile bool _sessionDiscoveryChanged;

	protected override void OnAwake()
	{
		base.OnAwake();
		// No cap on orb count by default, and headless-hosted sessions without users are shown.
		MaxOrbs.Value = int.MaxValue;
		ShowHeadless.Value = true;
	}

	protected override void OnStart()
	{
		base.OnStart();
		if (base.World.IsAuthority)
		{
			base.Engine.Cloud.Sessions.SessionsChanged += OnSessionsChanged;
		}
		// Forces the first OnChanges pass to build orbs without waiting for a session event.
		_sessionDiscoveryChanged = true;
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		if (base.World.IsAuthority)
		{
			base.Engine.Cloud.Sessions.SessionsChanged -= OnSessionsChanged;
		}
	}

	// Only sets the shared flag (hence volatile) and queues a dirty mark through RunSynchronously;
	// all list work waits for OnChanges.
	private void OnSessionsChanged(bool sessionsAddedOrRemoved)
	{
		_sessionDiscoveryChanged = true;
		RunSynchronously(delegate
		{
			MarkChangeDirty();
		});
	}

	protected override void OnChanges()
	{
		// With no active users the flag stays set, so the pass runs on a later change.
		if (!base.World.IsAuthority || base.World.ActiveUserCount == 0 || !_sessionDiscoveryChanged)
		{
			return;
		}
		_sessionDiscoveryChanged = false;
		List<SessionInfo> sessions = Pool.BorrowList<SessionInfo>();
		// While the dash is blocked the list stays empty, so every existing orb ends up removed.
		if (!UserspaceRadiantDash.DashBlocked)
		{
			base.Engine.Cloud.Sessions.GetSessions(sessions);
		}
		// Sorts descending by active users, e.g. 3, 10, 1 becomes 10, 3, 1, so under MaxOrbs the
		// busiest sessions get orbs first.
		sessions.Sort((SessionInfo a, SessionInfo b) => -a.ActiveUsers.CompareTo(b.ActiveUsers));
		List<WorldOrb> orbs = Pool.BorrowList<WorldOrb>();
		GetOrbs(orbs);
		foreach (SessionInfo sessionInfo in sessions)
		{
			// Skips null or repeated ids and empty sessions, unless on LAN or headless-hosted with
			// ShowHeadless. When this world has more than one user, it also skips sessions not
			// open to Anyone or RegisteredUsers.
			if (sessionInfo.SessionId == null || !_sessionIds.Add(sessionInfo.SessionId) || (sessionInfo.ActiveUsers == 0 && !sessionInfo.IsOnLAN && (!ShowHeadless.Value || !sessionInfo.HeadlessHost)) || (base.World.UserCount > 1 && sessionInfo.AccessLevel != SessionAccessLevel.Anyone && sessionInfo.AccessLevel != SessionAccessLevel.RegisteredUsers))
			{
				continue;
			}
			List<Uri> sessionUrls = sessionInfo.GetSessionURLs();
			// Matching is by URL overlap, so an orb keeps following its session across passes.
			WorldOrb orb = orbs.FirstOrDefault((WorldOrb o) => o.MatchesAnyActiveSessionURL(sessionUrls));
			// At the cap, an orb already matching a session is still kept below, but its fields
			// are not refreshed.
			if (orbs.Count < MaxOrbs.Value)
			{
				if (orb == null)
				{
					orb = SpawnWorldOrb(orbs);
				}
				orb.ActiveSessionURLs = sessionUrls;
				orb.ActiveUsers.Value = sessionInfo.ActiveUsers;
				orb.WorldName = sessionInfo.Name;
				orb.CreatorName = sessionInfo.SanitizedHostUsername;
				orb.CreatorTextColor = new colorX(1f, 0.2f, 1f, 0.4f, ColorProfile.sRGB);
				if (!string.IsNullOrEmpty(sessionInfo.ThumbnailUrl))
				{
					orb.SetThumbnail(new Uri(sessionInfo.ThumbnailUrl));
				}
			}
			_activeSessions.Add(orb);
		}
		_sessionIds.Clear();
		foreach (WorldOrb orb in orbs)
		{
			if (!_activeSessions.Contains(orb))
			{
				RemoveWorldOrb(orb);
			}
		}
		_activeSessions.Clear();
		Pool.Return(ref orbs);
		Pool.Return(ref sessions);
	}
}
