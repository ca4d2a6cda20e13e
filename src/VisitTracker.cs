/*
 * Records one visit per world whose record is owned by a user or a group. A visit is created on
 * first focus, logged to the local database right away, and sent to the cloud when the world is
 * removed or the engine shuts down. Time spent focused is added to the visit's Duration each time
 * focus moves away. All handlers take one lock, so focus and removal changes do not interleave.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.Store;
using SkyFrost.Base;

namespace FenrefenEngine;

public class VisitTracker {   
	private object lockobj = new object();

    public Engine Engine { get; private set; }
    public EngineSkyFrostInterface Cloud => Engine.Cloud;
    public LocalDB DB => Engine.LocalDB;

    /// <summary>
    /// Visits still open, keyed by world; an entry is removed once its visit is ended.
    /// </summary>
    private Dictionary<World, Visit> trackedWorlds = new Dictionary<World, Visit>();

    private Visit currentVisit;
    /// <summary>
    /// Local clock time when currentVisit gained focus; only differences are used.
    /// </summary>
    private DateTime currentFocusTime;

    public VisitTracker(Engine engine) {
        this.Engine = engine;
        engine.WorldManager.WorldFocused += WorldManager_WorldFocused;
        engine.WorldManager.WorldRemoved += WorldManager_WorldRemoved;
        engine.OnShutdown += Engine_OnShutdown;
    }

    private void Engine_OnShutdown()
    {
        lock(lockobj)
        {
			// Finish current focus if any
            EndCurrentFocus();

            // Finish all tracked worlds
            foreach(var visit in trackedWorlds)
            {
                // Each visit's end task is registered with the engine instead of being awaited
                // here.
                Engine.RegisterShutdownTask(EndVisit(visit.Value));
            }

            trackedWorlds.Clear();
		}
    }

    private void WorldManager_WorldFocused(World world)
    {
        lock (lockobj)
        {
			// Finish current focus if any
            EndCurrentFocus();

            Visit visit;

			// Focusing an untracked world leaves currentVisit null, so that time is counted toward
			// no visit.
			if (ShouldTrack(world))
			{
				// Create visit if missing
				if (!trackedWorlds.TryGetValue(world, out visit))
				{
					visit = new Visit();
					visit.URL = world.RecordURL.ToString();
					// Falls back to the machine id when no user is logged in.
					visit.UserId = Cloud.Session.CurrentUserID ?? this.Engine.LocalDB.MachineID;
					visit.RecordVersion = world.CorrespondingRecord.Version.GlobalVersion;
					visit.Start = DateTime.UtcNow;

					// Log the visit locally right away
					Task.Run(async () =>
					{
						try
						{
							await DB.LogVisitAsync(visit.URL, visit.RecordVersion).ConfigureAwait(false);
						}
						catch (Exception ex)
						{
							UniLog.Error($"Exception logging visit {visit.URL}:\n{ex}", false);
						}
					});

					trackedWorlds.Add(world, visit);
				}

				currentFocusTime = DateTime.Now;
				currentVisit = visit;
			}
		}
	}


    private void WorldManager_WorldRemoved(World world)
    {
        lock (lockobj)
        {
            Visit visit;
            if (trackedWorlds.TryGetValue(world, out visit))
            {
				// End current focus if this world is the focus
                if (visit == currentVisit)
                    EndCurrentFocus();

                // Not awaited; the cloud result is discarded.
                _ = Task.Run(async () =>
                {
                    return await EndVisit(visit);
                });

                trackedWorlds.Remove(world);
            }
        }
    }

    /// <summary>
    /// Should the world be tracked? Only worlds whose record is owned
    /// by a user or a group are tracked
    /// </summary>
    private bool ShouldTrack(World world)
    {
        if (world?.CorrespondingRecord == null)
			return false;

		var ownerType = IdUtil.GetOwnerType(world.CorrespondingRecord.OwnerId);
		return ownerType == OwnerType.User || ownerType == OwnerType.Group;
	}

    private Task<CloudResult> EndVisit(Visit visit)
    {
        visit.End = DateTime.UtcNow;
        return Cloud.Visits.LogVisit(visit);
    }

    private void EndCurrentFocus()
    {
		// Update duration of current focus
		if (currentVisit != null)
        {
            // Truncated to whole seconds: a 2.9 second focus adds 2.
            currentVisit.Duration += (long)(DateTime.Now - currentFocusTime).TotalSeconds;
            currentVisit = null;
        }
    }
}
