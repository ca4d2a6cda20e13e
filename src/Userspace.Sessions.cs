using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The sessions this machine's worlds are hosted in and the ones it joins.
/// </summary>
public partial class Userspace
{
	static partial void StartWorldSession(World world, WorldStartSettings settings)
	{
		if (settings.ForceSessionId != null)
		{
			world.SessionId = settings.ForceSessionId;
		}
		SessionAccessLevel accessLevel = settings.DefaultAccessLevel ?? SessionAccessLevel.Private;
		if (accessLevel == SessionAccessLevel.Private)
		{
			return;
		}
		world.AccessLevel = accessLevel;
		world.StartSession(settings.ForcePorts);
	}

	static partial void JoinWorldSession(WorldStartSettings settings, ref Task<World> joined)
	{
		List<Uri> addresses = settings.URIs?.ToList();
		if (addresses == null || addresses.Count == 0)
		{
			return;
		}
		joined = JoinWorld(settings, addresses);
	}

	/// <summary>
	/// A new world of this machine takes the state of the session at the first address that
	/// connects; it fails when none lets it in.
	/// </summary>
	private static async Task<World> JoinWorld(WorldStartSettings settings, List<Uri> addresses)
	{
		Engine engine = Current.Engine;
		TaskCompletionSource<World> created = new TaskCompletionSource<World>();
		engine.GlobalCoroutineManager.Post(delegate
		{
			created.SetResult(engine.WorldManager.StartLocal());
		}, null);
		World world = await created.Task.ConfigureAwait(false);
		if (!await Session.JoinSession(world, addresses).ConfigureAwait(false))
		{
			world.RunSynchronously(world.Destroy);
			throw new Exception("Could not join the session at " + string.Join(", ", addresses));
		}
		if (settings.AutoFocus)
		{
			world.RunSynchronously(delegate
			{
				engine.WorldManager.FocusWorld(world);
			});
		}
		UniLog.Log("Joined world " + world.Name);
		return world;
	}
}
