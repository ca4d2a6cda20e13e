using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Keeps the engine's worlds, which of them has the focus, and runs their updates.
/// </summary>
public class WorldManager
{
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
		init?.Invoke(world);
		worlds.Add(world);
		WorldAdded?.Invoke(world);
		WorldsChanged?.Invoke();
		return world;
	}

	public void GetWorlds(List<World> list)
	{
		list.AddRange(worlds);
	}

	public World GetWorld(Predicate<World> filter)
	{
		return worlds.Find(filter);
	}

	public void FocusWorld(World world)
	{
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
		if (worlds.Remove(world))
		{
			if (FocusedWorld == world)
			{
				FocusedWorld = null;
			}
			WorldRemoved?.Invoke(world);
			WorldsChanged?.Invoke();
		}
	}

	internal void RunWorldUpdates()
	{
		foreach (World world in worlds.ToArray())
		{
			world.Update();
		}
	}
}
