using System;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The user's own space: a world of this machine alone that holds what belongs to the user rather
/// than to any world, and that opens and closes the other worlds. One instance runs per engine, in
/// the world the engine starts for it.
/// </summary>
public partial class Userspace : Component
{
	/// <summary>
	/// How an opened world stands to the world it was opened from.
	/// </summary>
	public enum WorldRelation
	{
		Nest,
		Independent
	}

	public static Userspace Current { get; private set; }

	public static World UserspaceWorld => Current?.World;

	public static bool DoNotAutoLoadHome { get; set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		Current = this;
	}

	protected override void OnDestroy()
	{
		if (Current == this)
		{
			Current = null;
		}
		base.OnDestroy();
	}

	/// <summary>
	/// Starts the userspace world of the engine, with the Userspace in it: a private overlay over
	/// the focused world.
	/// </summary>
	internal static World SetupUserspace(Engine engine)
	{
		World world = engine.WorldManager.StartLocal(delegate(World w)
		{
			w.AddSlot("Userspace").AttachComponent<Userspace>();
		}, "Userspace");
		world.Focus = World.WorldFocus.PrivateOverlay;
		return world;
	}

	/// <summary>
	/// Starts a world of this machine alone, set up by the action, and gives it the focus.
	/// </summary>
	public static World StartLocal(WorldAction init)
	{
		WorldManager manager = Current.Engine.WorldManager;
		World world = manager.StartLocal(init);
		manager.FocusWorld(world);
		return world;
	}

	/// <summary>
	/// Closes the world in the engine's next update, before the worlds update (not amid the closed
	/// world's own); the focus goes to another open world. The userspace world itself is not closed this way.
	/// </summary>
	public static Task ExitWorld(World world)
	{
		if (world == null || world.IsDestroyed)
		{
			return Task.CompletedTask;
		}
		if (world == UserspaceWorld)
		{
			throw new InvalidOperationException("The userspace world can't be exited");
		}
		TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
		world.Engine.GlobalCoroutineManager.Post(delegate
		{
			WorldManager manager = world.WorldManager;
			world.Destroy();
			if (manager != null && manager.FocusedWorld == null)
			{
				World next = manager.GetWorld((World w) => w != UserspaceWorld && !w.IsDestroyed);
				if (next != null)
				{
					manager.FocusWorld(next);
				}
			}
			UniLog.Log("Exited world " + world.Name);
			done.SetResult(true);
		}, null);
		return done.Task;
	}
}
