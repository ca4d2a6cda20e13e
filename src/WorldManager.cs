/*
 * Holds the open worlds, tracks which one has focus, and updates each world in turn. StartLocal
 * and WorldDestroyed are the only places that change the list. Each raises WorldAdded or
 * WorldRemoved, tells the link handlers registered for the world's session ID or world ID, and
 * then raises WorldsChanged. A handler that registers while a matching world is open is told of it
 * at once. The static Transfer methods carry a position, rotation or scale from one world to
 * another through each world's local user root.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Keeps the engine's worlds, which of them has the focus, and runs their updates.
/// </summary>
public class WorldManager
{
	/// <summary>
	/// Kept in the order worlds were started, so GetWorld returns the earliest match and updates
	/// run in this order.
	/// </summary>
	private readonly List<World> worlds = new List<World>();

	public Engine Engine { get; private set; }

	public World FocusedWorld { get; private set; }

	public IReadOnlyList<World> Worlds => worlds;

	public event Action<World> WorldAdded;

	public event Action<World> WorldRemoved;

	public event Action<World> WorldFocused;

	/// <summary>
	/// Raised after a world was added or removed.
	/// </summary>
	public event Action WorldsChanged;

	public WorldManager(Engine engine)
	{
		Engine = engine;
	}

	/// <summary>
	/// Starts a world on this machine alone, set up by the given action.
	/// </summary>
	public World StartLocal(WorldAction init = null, string name = "World")
	{
		World world = new World(Engine, name);
		// Runs before the world is listed or any event fires, so handlers only ever see it already
		// set up.
		init?.Invoke(world);
		worlds.Add(world);
		WorldAdded?.Invoke(world);
		NotifyLinks(world, WorldIdLinkStatus.Linked);
		WorldsChanged?.Invoke();
		return world;
	}

	public void GetWorlds(List<World> list)
	{
		// Appends to the caller's list without clearing it first.
		list.AddRange(worlds);
	}

	public World GetWorld(Predicate<World> filter)
	{
		return worlds.Find(filter);
	}

	public void FocusWorld(World world)
	{
		// Refocusing the same world raises no event. Passing null clears the focus and still
		// raises WorldFocused with null.
		if (FocusedWorld == world)
		{
			return;
		}
		if (FocusedWorld != null && !FocusedWorld.IsDestroyed)
		{
			FocusedWorld.Focus = World.WorldFocus.Background;
		}
		FocusedWorld = world;
		if (world != null)
		{
			world.Focus = World.WorldFocus.Focused;
		}
		WorldFocused?.Invoke(world);
	}

	internal void WorldDestroyed(World world)
	{
		// Only a world still in the list raises the events, so a second call for the same world
		// does nothing. Clearing the focus here does not raise WorldFocused.
		if (worlds.Remove(world))
		{
			if (FocusedWorld == world)
			{
				FocusedWorld = null;
			}
			WorldRemoved?.Invoke(world);
			NotifyLinks(world, WorldIdLinkStatus.Unliked);
			WorldsChanged?.Invoke();
		}
	}

	/// <summary>
	/// Both maps ignore case in IDs, which matches the case-insensitive search in Register.
	/// </summary>
	private readonly Dictionary<string, WorldIdLinkHandler> sessionIdHandlers = new Dictionary<string, WorldIdLinkHandler>(StringComparer.OrdinalIgnoreCase);

	private readonly Dictionary<string, WorldIdLinkHandler> worldIdHandlers = new Dictionary<string, WorldIdLinkHandler>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// The handler hears when a world of the session ID opens (Linked) or closes (Unliked); told
	/// at once of one already open.
	/// </summary>
	public void RegisterSessionIdEvents(string sessionId, WorldIdLinkHandler handler)
	{
		Register(sessionIdHandlers, sessionId, handler, (World w) => w.SessionId);
	}

	public void UnregisterSesionIdEvents(string sessionId, WorldIdLinkHandler handler)
	{
		Unregister(sessionIdHandlers, sessionId, handler);
	}

	/// <summary>
	/// As <see cref="RegisterSessionIdEvents"/>, for the worlds saved as the world ID.
	/// </summary>
	public void RegisterWorldIdEvents(string worldId, WorldIdLinkHandler handler)
	{
		Register(worldIdHandlers, worldId, handler, (World w) => w.CorrespondingWorldId);
	}

	public void UnregisterWorldIdEvents(string worldId, WorldIdLinkHandler handler)
	{
		Unregister(worldIdHandlers, worldId, handler);
	}

	private void Register(Dictionary<string, WorldIdLinkHandler> handlers, string id, WorldIdLinkHandler handler, Func<World, string> getId)
	{
		if (id == null || handler == null)
		{
			return;
		}
		handlers.TryGetValue(id, out WorldIdLinkHandler existing);
		// With no entry, existing is null and the sum is just handler. Registering the same
		// handler twice makes it run twice per notification.
		handlers[id] = existing + handler;
		World world = worlds.Find((World w) => string.Equals(getId(w), id, StringComparison.OrdinalIgnoreCase));
		if (world != null)
		{
			// Only the new handler hears of the open world, and only of the first match.
			handler(id, world, WorldIdLinkStatus.Linked);
		}
	}

	private static void Unregister(Dictionary<string, WorldIdLinkHandler> handlers, string id, WorldIdLinkHandler handler)
	{
		if (id == null || !handlers.TryGetValue(id, out WorldIdLinkHandler existing))
		{
			return;
		}
		// Removes one registration of handler. When none are left the ID's entry is dropped, so
		// NotifyLinks no longer finds it.
		existing -= handler;
		if (existing == null)
		{
			handlers.Remove(id);
		}
		else
		{
			handlers[id] = existing;
		}
	}

	private void NotifyLinks(World world, WorldIdLinkStatus status)
	{
		// A world with both IDs notifies both sets of handlers, session handlers first.
		if (world.SessionId != null && sessionIdHandlers.TryGetValue(world.SessionId, out WorldIdLinkHandler sessionHandler))
		{
			sessionHandler(world.SessionId, world, status);
		}
		if (world.CorrespondingWorldId != null && worldIdHandlers.TryGetValue(world.CorrespondingWorldId, out WorldIdLinkHandler worldHandler))
		{
			worldHandler(world.CorrespondingWorldId, world, status);
		}
	}

	/// <summary>
	/// The point, given in one world, where it is in the other world relative to the local user
	/// (the same place in front of them).
	/// </summary>
	public static float3 TransferPoint(in float3 point, World from, World to)
	{
		Slot fromRoot = from?.LocalUser?.Root?.Slot;
		Slot toRoot = to?.LocalUser?.Root?.Slot;
		// Returned unchanged when either world or its local user root is missing, or when both
		// worlds are the same.
		if (fromRoot == null || toRoot == null || from == to)
		{
			return point;
		}
		// Example: with unrotated, unscaled roots at (2,0,0) and (0,0,5), the point (3,0,0)
		// becomes (1,0,0) relative to the source root and then (1,0,5) in the target world.
		return toRoot.LocalPointToGlobal(fromRoot.GlobalPointToLocal(in point));
	}

	public static floatQ TransferRotation(in floatQ rotation, World from, World to)
	{
		Slot fromRoot = from?.LocalUser?.Root?.Slot;
		Slot toRoot = to?.LocalUser?.Root?.Slot;
		if (fromRoot == null || toRoot == null || from == to)
		{
			return rotation;
		}
		// Same root-to-root mapping as TransferPoint, applied to a rotation.
		return toRoot.LocalRotationToGlobal(fromRoot.GlobalRotationToLocal(in rotation));
	}

	public static float3 TransferScale(in float3 scale, World from, World to)
	{
		Slot fromRoot = from?.LocalUser?.Root?.Slot;
		Slot toRoot = to?.LocalUser?.Root?.Slot;
		if (fromRoot == null || toRoot == null || from == to)
		{
			return scale;
		}
		return toRoot.LocalScaleToGlobal(fromRoot.GlobalScaleToLocal(in scale));
	}

	public static float TransferScale(float scale, World from, World to)
	{
		Slot fromRoot = from?.LocalUser?.Root?.Slot;
		Slot toRoot = to?.LocalUser?.Root?.Slot;
		if (fromRoot == null || toRoot == null || from == to)
		{
			return scale;
		}
		// Same root-to-root mapping as TransferPoint, applied to a single scale value.
		return toRoot.LocalScaleToGlobal(fromRoot.GlobalScaleToLocal(scale));
	}

	internal void RunWorldUpdates()
	{
		// Iterates over a copy, so StartLocal or WorldDestroyed changing the list during an update
		// can't break the loop. A world added meanwhile is first updated on the next call.
		foreach (World world in worlds.ToArray())
		{
			world.Update();
		}
	}
}
