using System;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public partial class Userspace
{
	/// <summary>
	/// Opens the world the settings describe and returns it once it runs. A world built by the
	/// settings' InitWorld (a preset) starts on this machine, in the engine's update; with AutoFocus
	/// it gets the focus. Opening a world from a record or a session link needs the session layer
	/// (SessionJoiner, NetworkManager), so such settings fail until it runs.
	/// </summary>
	public static Task<World> OpenWorld(WorldStartSettings settings)
	{
		if (settings.InitWorld == null)
		{
			Task<World> joined = null;
			JoinWorldSession(settings, ref joined);
			return joined ?? throw new NotSupportedException($"Can't open the world from {settings}: joining sessions and loading records need the session layer");
		}
		Engine engine = Current.Engine;
		TaskCompletionSource<World> started = new TaskCompletionSource<World>();
		void Start(object state)
		{
			try
			{
				World world = engine.WorldManager.StartLocal(settings.InitWorld);
				StartWorldSession(world, settings);
				if (settings.AutoFocus)
				{
					engine.WorldManager.FocusWorld(world);
				}
				UniLog.Log("Opened world " + world.Name);
				started.SetResult(world);
			}
			catch (Exception ex)
			{
				started.SetException(ex);
			}
		}
		if (engine.GlobalCoroutineManager.IsOnWorldThread)
		{
			Start(null);
		}
		else
		{
			engine.GlobalCoroutineManager.Post(Start, null);
		}
		return started.Task;
	}

	/// <summary>
	/// A world opened for others (an access level above private) is hosted as a session.
	/// </summary>
	static partial void StartWorldSession(World world, WorldStartSettings settings);

	/// <summary>
	/// Settings with session addresses (and no world to build) join the session they lead to.
	/// </summary>
	static partial void JoinWorldSession(WorldStartSettings settings, ref Task<World> joined);
}
