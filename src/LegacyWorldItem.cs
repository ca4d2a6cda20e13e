/*
 * Abstract UI component that follows one world or session id and keeps synced counts of active
 * users and present contacts for it. Changing the id drops the listeners registered for the old id
 * and registers new ones: ids starting with "S-" are watched as session ids, and any other id that
 * parses as a record id also gets its world record and visit status fetched. Cloud session events,
 * opened-world events and thumbnail events all end in UpdateData, which hands the record, sessions
 * and opened worlds to the subclass's UpdateInfo. Static helpers build the shared icon font and
 * the badge markup that refers to its sprite names.
 */
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using Renderite.Shared;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;
using System;
using System.Linq;
using System.Collections.Generic;
using FenrefenEngine.Store;

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/World Browsing/Legacy" })]
public abstract class LegacyWorldItem : Component
{
	// Read by IsLocalUserUpdating to choose which single user writes the synced counters.
	public readonly UserRef UpdatingUser;

	public readonly Sync<string> WorldOrSessionId;

	protected readonly Sync<bool> _visited;

	protected readonly Sync<int> _totalActiveUsers;

	[OldName("_totalFriends")]
	protected readonly Sync<int> _totalContacts;

	// Comes from a prefetched record or the async record fetch, and is cleared by Unregister.
	protected Record _worldRecord;

	// Id whose listeners are currently registered; it is compared with WorldOrSessionId to detect
	// a change.
	private string _lastId;

	// Non-null only while the current id parsed as a record id; ForceUpdate and Unregister branch
	// on it, and the async fetch compares it to spot stale results.
	private RecordId? _lastRecordId;

	protected SlimList<World> _openedWorlds;

	// Created lazily; keeps each subscribed thumbnail source per world so its handler can be
	// detached later.
	private Dictionary<World, SessionThumbnailData> _registeredThumbnailData;

	private int prevSessionCount;

	public const float ICON_ADVANCE = 1.25f;

	// In userspace the local user always updates; elsewhere the assigned user does, or the host
	// when none is assigned.
	public bool IsLocalUserUpdating
	{
		get
		{
			if (base.World != Userspace.UserspaceWorld)
			{
				if (UpdatingUser.Target == null)
				{
					return LocalUser.IsHost;
				}
				return UpdatingUser.Target == LocalUser;
			}
			return true;
		}
	}

	public Record CachedRecord => _worldRecord;

    protected abstract void UpdateInfo(Record record, IReadOnlyList<SessionInfo> sessions, IReadOnlyList<World> openedWorlds);

    protected override void OnChanges()
	{
		base.OnChanges();
		// Catches ids changed through sync by other users; UpdateTarget does nothing when the id
		// is unchanged.
		UpdateTarget();
	}

	public void SetTarget(string id, Record prefetchedRecord = null, IReadOnlyList<SessionInfo> prefetchedInfo = null, bool notifyManager = false)
	{
		WorldOrSessionId.Value = id;
		UpdateTarget(prefetchedRecord, prefetchedInfo, notifyManager);
	}

	private void UpdateTarget(Record prefetchedRecord = null, IReadOnlyList<SessionInfo> prefetchedInfo = null, bool notifyManager = true)
	{
		if (_lastId != WorldOrSessionId.Value)
		{
			// Unregister needs the old _lastId to detach the old listeners, so it must run before
			// the new id is stored.
			Unregister();
			_lastId = WorldOrSessionId.Value;
			if (_lastId != null)
			{
				if (_lastId.StartsWith("S-", StringComparison.InvariantCultureIgnoreCase))
				{
					Engine.Cloud.Sessions.RegisterSessionIdChanges(_lastId, OnSessionChanged, prefetchedInfo == null);
					Engine.WorldManager.RegisterSessionIdEvents(_lastId, OnOpenWorldChanged);
					// Session ids are shown as not visited, while record ids start as visited
					// until the local database check below returns.
					_visited.Value = false;
				}
				else if (RecordId.TryParse(_lastId, out var recordId))
				{
					_visited.Value = true;
					StartTask(async delegate
					{
						try
						{
							bool isVisited = await Engine.LocalDB.GetVisitAsync(recordId.ToURL(Cloud.Platform).OriginalString) != null;
							if (IsDestroyed)
							{
								UniLog.Warning("Running async continuation on a destroyed updatable. This shouldn't occur.");
							}
							else if (isVisited != _visited.Value)
							{
								// The flag and a refresh happen only when the database result
								// differs from the current flag, and that refresh does not notify
								// the manager.
								_visited.Value = isVisited;
								ForceUpdate(notifyManager: false);
							}
						}
						catch (Exception ex)
						{
							UniLog.Error("Exception getting visit status:\n" + ex?.ToString() + "\nOn Item:\n" + this.ParentHierarchyToString());
						}
					});
					_lastRecordId = recordId;
					if (prefetchedRecord != null)
					{
						_worldRecord = prefetchedRecord;
					}
					else
					{
						StartTask(async delegate
						{
							// The id is captured before awaiting; if the target changes meanwhile,
							// for example from A to B, _lastRecordId no longer equals A and A's
							// record is dropped.
							RecordId fetchingId = _lastRecordId.Value;
							Record record = await Cloud.Records.RecordCache<Record>().Get(fetchingId);
							if (_lastRecordId != fetchingId)
							{
								return;
							}
							_worldRecord = record;
							if (_worldRecord != null)
							{
								ForceUpdate();
							}
						});
					}
					Engine.Cloud.Sessions.RegisterWorldIdChanges(recordId, OnWorldIdSessionsChanged, prefetchedInfo == null);
					Engine.WorldManager.RegisterWorldIdEvents(_lastId, OnOpenWorldChanged);
				}
				// Prefetched sessions are applied at once, even when the id is neither a session
				// id nor a parseable record id.
				if (prefetchedInfo != null)
				{
					UpdateData(prefetchedInfo, notifyManager);
				}
			}
		}
	}

	private void OnSessionChanged(SessionInfo session)
	{
		// Events may arrive off the world's update, so the work is queued through
		// RunSynchronously.
		RunSynchronously(delegate
		{
			List<SessionInfo> sessions = Pool.BorrowList<SessionInfo>();
			// A null session leaves the list empty, so both counters fall to zero.
			if (session != null)
			{
				sessions.Add(session);
			}
			UpdateData(sessions);
			Pool.Return(ref sessions);
		}, false);
	}

	private void OnWorldIdSessionsChanged(IReadOnlyList<SessionInfo> sessions)
	{
		RunSynchronously(delegate
		{
			UpdateData(sessions);
		}, false);
	}

	private void OnOpenWorldChanged(string worldId, World world, WorldIdLinkStatus status)
	{
		// Only the Unliked status removes the world and its thumbnail hook; every other status
		// adds it.
		if (status == WorldIdLinkStatus.Unliked)
		{
			_openedWorlds.Remove(world);
			UnregisterThumbnailEvent(world);
		}
		else
		{
			_openedWorlds.Add(world);
		}
		RunSynchronously(delegate
		{
			ForceUpdate();
		}, false);
	}

	// Rebuilds the session list from the cloud cache instead of waiting for the next event.
	protected void ForceUpdate(bool notifyManager = true)
	{
		List<SessionInfo> sessions = Pool.BorrowList<SessionInfo>();
		if (_lastRecordId != null)
		{
			if (RecordId.TryParse(_lastId, out var workdlLink))
			{
				Engine.Cloud.Sessions.GetSessionsForWorldId(workdlLink, sessions);
			}
		}
		else
		{
			SessionInfo sessionInfo = Engine.Cloud.Sessions.TryGetInfo(_lastId);
			if (sessionInfo != null)
			{
				sessions.Add(sessionInfo);
			}
		}
		UpdateData(sessions, notifyManager);
		Pool.Return(ref sessions);
	}

	private void UpdateData(IReadOnlyList<SessionInfo> sessions, bool notifyManager = true)
	{
		// Users who are not updating return here, so UpdateInfo and the manager notification are
		// skipped for them too.
		if (!IsLocalUserUpdating)
		{
			return;
		}
		prevSessionCount = sessions.Count;
		// Sessions with 3 and 5 active users give 8; contacts are counted per session and summed
		// the same way.
		int value = sessions.Sum((SessionInfo i) => i.TotalActiveUsers);
		int contactCount = 0;
		foreach (SessionInfo session in sessions)
		{
			contactCount += Cloud.Contacts.CountPresentContacts(session);
		}
		_totalActiveUsers.Value = value;
		_totalContacts.Value = contactCount;
		foreach (World world in _openedWorlds)
		{
			if (_registeredThumbnailData == null)
			{
				_registeredThumbnailData = new Dictionary<World, SessionThumbnailData>();
			}
			// Each world is subscribed once; a world whose thumbnail data is still null is tried
			// again on the next update.
			if (!_registeredThumbnailData.ContainsKey(world))
			{
				SessionThumbnailData thumbnailData = Userspace.GetThumbnailData(world);
				if (thumbnailData != null)
				{
					thumbnailData.ThumbnailUpdated += OnLocalThumbnailUpdated;
					_registeredThumbnailData.Add(world, thumbnailData);
				}
			}
		}
		UpdateInfo(_worldRecord, sessions, _openedWorlds);
		if (notifyManager)
		{
			// Lets an enclosing list manager re-sort after the counts change.
			Slot.GetComponentInParents<LegacyWorldListManager>()?.MarkSortDirty();
		}
	}

	private void UnregisterThumbnailEvent(World world)
	{
		if (_registeredThumbnailData != null && _registeredThumbnailData.TryGetValue(world, out var value))
		{
			value.ThumbnailUpdated -= OnLocalThumbnailUpdated;
			_registeredThumbnailData.Remove(world);
		}
	}

	private void OnLocalThumbnailUpdated(SessionThumbnailData obj)
	{
		RunSynchronously(delegate
		{
			ForceUpdate();
		}, false);
	}

	// Takes the first running, non-destroyed world and replaces it only with an authority world
	// when the current pick is not one, so A (non-authority), B (authority), C (authority) yields
	// B. Returns null when none is running.
	protected World GetBestOpenedWorld(IReadOnlyList<World> worlds)
	{
		World world = null;
		foreach (World item in worlds)
		{
			if (item.State == World.WorldState.Running)
			{
				if (item.IsDestroyed)
				{
					continue;
				}
				if (world == null)
				{
					world = item;
				}
				else if (item.IsAuthority && !world.IsAuthority)
				{
					world = item;
				}
			}
		}
		return world;
	}

	// Highest ActiveUsers among sessions that have not ended wins, and ties keep the earlier one:
	// scores 4, 7, 7 pick the first 7. The first live session is taken regardless of the starting
	// score of 0.
	protected SessionInfo GetBestSession(IReadOnlyList<SessionInfo> sessions)
	{
		SessionInfo sessionInfo = null;
		int bestScore = 0;
		foreach (SessionInfo session in sessions)
		{
			if (session.HasEnded)
			{
				continue;
			}
			if (sessionInfo == null)
			{
				sessionInfo = session;
				bestScore = ScoreSession(session);
				continue;
			}
			int score = ScoreSession(session);
			if (score > bestScore)
			{
				bestScore = score;
				sessionInfo = session;
			}
		}
		return sessionInfo;
	}

	private int ScoreSession(SessionInfo info)
	{
		return info.ActiveUsers;
	}

	// Resets the id, record and opened worlds so the next UpdateTarget starts fresh; thumbnail
	// subscriptions are left for OnDispose or unlink events.
	private void Unregister()
	{
		if (_lastId != null)
		{
			if (_lastId.StartsWith("S-", StringComparison.InvariantCultureIgnoreCase))
			{
				Engine.Cloud.Sessions.UnregisterSessionIdChanges(_lastId, OnSessionChanged);
				Engine.WorldManager.UnregisterSesionIdEvents(_lastId, OnOpenWorldChanged);
			}
			else if (_lastRecordId != null)
			{
				if (RecordId.TryParse(_lastId, out var workdlLink))
				{
					Engine.Cloud.Sessions.UnregisterWorldIdChanges(workdlLink, OnWorldIdSessionsChanged);
				}
				Engine.WorldManager.UnregisterWorldIdEvents(_lastId, OnOpenWorldChanged);
			}
		}
		_lastId = null;
		_worldRecord = null;
		_lastRecordId = null;
		_openedWorlds.Clear();
	}

	protected override void OnDispose()
	{
		Unregister();
		if (_registeredThumbnailData != null)
		{
			// Keys are copied first because UnregisterThumbnailEvent removes entries from the
			// dictionary being walked.
			foreach (World item in _registeredThumbnailData.Keys.ToList())
			{
				UnregisterThumbnailEvent(item);
			}
		}
		base.OnDispose();
	}

	// One collection is shared per world under a fixed key, and the builder runs only when it is
	// created. Access-level sprites are named by the enum's ToString, matching the tags
	// GenerateSessionIcons emits; each advance equals ICON_ADVANCE.
	public static FontCollection GetWorldIconFontCollection(World world)
	{
		return SharedComponents.GetSharedComponentOrCreate(world, "WorldIconFontCollection", delegate(FontCollection collection)
		{
			DynamicSpriteFont spriteFont = world.RootSlot.AttachComponent<DynamicSpriteFont>();
			spriteFont.MaxSize.Value = 64;
			spriteFont.AddSprite("host", OfficialAssets.Graphics.Badges.Host, 1.25f);
			spriteFont.AddSprite("mobile", OfficialAssets.Graphics.Badges.Mobile, 1.25f);
			spriteFont.AddSprite("linux", OfficialAssets.Graphics.Badges.Linux, 1.25f);
			spriteFont.AddSprite("headless", OfficialAssets.Graphics.Badges.Headless, 1.25f);
			spriteFont.AddSprite("multiple", OfficialAssets.Graphics.Icons.Dash.SaveWorldCopy, 1.25f);
			spriteFont.AddSprite("featured", OfficialAssets.Graphics.Icons.World_Categories.FeaturedRibbon, 1.25f);
			spriteFont.AddSprite("people", OfficialAssets.Graphics.Icons.Dash.Contacts, 1.25f);
			spriteFont.AddSprite(SessionAccessLevel.Anyone.ToString(), OfficialAssets.Graphics.Icons.SessionVisibility.Anyone, 1.25f);
			spriteFont.AddSprite(SessionAccessLevel.RegisteredUsers.ToString(), OfficialAssets.Graphics.Icons.SessionVisibility.RegisteredUser, 1.25f);
			spriteFont.AddSprite(SessionAccessLevel.LAN.ToString(), OfficialAssets.Graphics.Icons.SessionVisibility.LAN, 1.25f);
			spriteFont.AddSprite(SessionAccessLevel.Contacts.ToString(), OfficialAssets.Graphics.Icons.SessionVisibility.Contacts, 1.25f);
			spriteFont.AddSprite(SessionAccessLevel.ContactsPlus.ToString(), OfficialAssets.Graphics.Icons.SessionVisibility.ContactsPlus, 1.25f);
			spriteFont.AddSprite(SessionAccessLevel.Private.ToString(), OfficialAssets.Graphics.Icons.SessionVisibility.Invite, 1.25f);
			collection.FontSets.Add(TextRenderHelper.GetDefaultFont(world));
			collection.FontSets.Add(spriteFont);
		});
	}

	public static string GenerateName(World world, Record record)
	{
		// Machine-owned records get the localized local-world label, others the author label
		// filled with the owner name.
		if (IdUtil.GetOwnerType(record.OwnerId) == OwnerType.Machine)
		{
			return LocaleHelper.GetLocalized(world, "World.Indicator.LocalWorld", "<i>{0}</i>");
		}
		return LocaleHelper.GetLocalized(world, "World.Indicator.Author", null, "name", record.OwnerName);
	}

	// Adds host when the given world is authority, headless from the session info or else the host
	// user's device, then the access-level sprite, taken from info when present.
	public static string GenerateSessionIcons(SessionInfo info, World world)
	{
		string badges = "";
		if (world != null && world.IsAuthority)
		{
			badges += "<sprite name=host>";
		}
		if ((info?.HeadlessHost ?? world.HostUser.HeadDevice == HeadOutputDevice.Headless) ? true : false)
		{
			badges += "<sprite name=headless>";
		}
		badges = badges + "<sprite name=" + (info?.AccessLevel ?? world.AccessLevel).ToString() + ">";
		return badges;
	}
}
