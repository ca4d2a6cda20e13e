/*
 * Keeps one SessionData per running world and drives it from Update, withdrawing an entry once its
 * world closes, is destroyed or stops running. Public listing changes queued by the SessionData
 * objects are batched into one cloud session update per Update call. It also answers hub status
 * requests by sending each session to the asking user, and on engine shutdown it registers a task
 * that removes every session and flushes the queues.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class SessionAnnouncer
{
	public Engine Engine { get; private set; }

	public EngineSkyFrostInterface Cloud => Engine.Cloud;

	internal LAN_SessionAnnouncer LAN_Announcer { get; private set; }

	private Dictionary<World, SessionData> worldData = new Dictionary<World, SessionData>();

	/// <summary>
	/// Filled by SchedulePublicAnnoucement and SchedulePublicAnnoucementRemoval, emptied by
	/// ProcessPublicAnnoucements.
	/// </summary>
	private List<SessionInfo> sessionsToPublicAnnounce = new List<SessionInfo>();

	private List<string> sessionsToPublicRemove = new List<string>();

	public SessionAnnouncer(Engine engine)
	{
		Engine = engine;
		LAN_Announcer = new LAN_SessionAnnouncer(this);
		engine.Cloud.HubStatusController.OnUserStatusRequested += UserStatusRequested;
		engine.Cloud.HubStatusController.OnKeyListenerAdded += OnKeyListenerAdded;
		engine.OnShutdown += OnEngineShutdown;
	}

	private void OnKeyListenerAdded(string broadcastKey, string connectionId)
	{
		// Only sessions whose broadcast key equals the newly listening key are sent, and only to
		// that one connection.
		foreach (var item in worldData)
		{
			if (item.Value?.Info?.BroadcastKey == broadcastKey)
			{
				UniLog.Log($"Sending info matching broadcast key {broadcastKey} to {connectionId}");
				item.Value.SendInfoToConnectionId(connectionId);
			}
		}
	}

	private void OnEngineShutdown()
	{
		Engine.RegisterShutdownTask(Exit());
	}

	private void UserStatusRequested(string userId)
	{
		foreach (KeyValuePair<World, SessionData> kvp in worldData)
		{
			kvp.Value.SendInfoToUser(userId);
		}
	}

	public SessionInfo GetSessionInfo(World world)
	{
		if (worldData.TryGetValue(world, out var sessionData))
		{
			return sessionData.Info;
		}

		return null;
	}

	internal void Update()
	{
		List<World> worlds = Pool.BorrowList<World>();
		// Starts by assuming every known world is closed; each world still running is struck off
		// below, so what remains needs removing.
		HashSet<World> closedWorlds = Pool.BorrowHashSet<World>();
		foreach (KeyValuePair<World, SessionData> entry in worldData)
		{
			closedWorlds.Add(entry.Key);
		}

		Engine.WorldManager.GetWorlds(worlds);
		foreach (World world in worlds)
		{
			// Worlds that are not running are left in closedWorlds, so they are withdrawn below as if
			// closed.
			if (world.IsDestroyed || world.IsDisposed || world.State != World.WorldState.Running)
			{
				continue;
			}

			closedWorlds.Remove(world);
			if (!worldData.TryGetValue(world, out var sessionData))
			{
				sessionData = new SessionData(this, world);
				worldData.Add(world, sessionData);
			}

			sessionData.Update();
		}

		Pool.Return(ref worlds);
		foreach (World closedWorld in closedWorlds)
		{
			// Remove is called before the entry is dropped, so any listings the session made are
			// ended.
			worldData[closedWorld].Remove();
			worldData.Remove(closedWorld);
		}

		Pool.Return(ref closedWorlds);
		// Not awaited: the code before its first await runs here, so the queues are snapshotted
		// and cleared within this call.
		ProcessPublicAnnoucements();
	}

	private async Task ProcessPublicAnnoucements()
	{
		if (sessionsToPublicAnnounce.Count <= 0 && sessionsToPublicRemove.Count <= 0)
		{
			return;
		}

		// A removal wins over an announcement of the same session queued in the same batch.
		foreach (var removedId in sessionsToPublicRemove)
		{
			sessionsToPublicAnnounce.RemoveAll(s => s.SessionId == removedId);
		}

		SessionUpdate update = new SessionUpdate();
		// Copies are taken so the queues can be cleared before the cloud call runs on the thread
		// pool.
		update.HostedSessions = new List<SessionInfo>(sessionsToPublicAnnounce);
		update.RemovedSessions = new List<string>(sessionsToPublicRemove);

		sessionsToPublicAnnounce.Clear();
		sessionsToPublicRemove.Clear();

		await Task.Run(async () =>
		{
			try
			{
				await Cloud.Sessions.UpdateSessions(update).ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception updating cloud sessions:\n{ex}");
			}
		}).ConfigureAwait(continueOnCapturedContext: false);
	}

	internal async Task Exit()
	{
		List<Task> tasks = new List<Task>();
		foreach (KeyValuePair<World, SessionData> entry in worldData)
		{
			tasks.Add(entry.Value.Remove());
		}

		// Added after the Remove calls, which queue their public removals before their first
		// await, so those removals go out in this flush.
		tasks.Add(ProcessPublicAnnoucements());
		await Task.WhenAll(tasks).ConfigureAwait(continueOnCapturedContext: false);
	}

	internal void SchedulePublicAnnoucement(SessionInfo info)
	{
		sessionsToPublicAnnounce.Add(info);
	}

	internal void SchedulePublicAnnoucementRemoval(string sessionId)
	{
		sessionsToPublicRemove.Add(sessionId);
	}

	internal void Dispose()
	{
		LAN_Announcer.Dispose();
	}
}
