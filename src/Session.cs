using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A world shared over the network: its connections, the messages going in and out, the sync
/// loop that carries its changes, and the handshake's cryptography. The authority hosts it with
/// <see cref="NewSession"/>; another engine joins it with <see cref="JoinSession"/>.
/// </summary>
public class Session : IDisposable
{
	public World World { get; private set; }

	public Engine Engine => World.Engine;

	public NetworkManager NetworkManager => Engine.NetworkManager;

	public SessionConnectionManager Connections { get; private set; }

	public SessionMessageManager Messages { get; private set; }

	public SessionSyncManager Sync { get; private set; }

	public SessionCryptoHelper Crypto { get; private set; }

	public SessionDirectMessageManager DirectMessages { get; private set; }

	public SessionAssetTransferer Assets { get; private set; }

	public bool IsDisposed { get; private set; }

	/// <summary>
	/// The round trip time of the last ping answered.
	/// </summary>
	public TimeSpan Latency { get; internal set; }

	private Session(World world)
	{
		World = world;
		world.Session = this;
		if (!world.Permissions.PermissionHandlingInitialized)
		{
			world.Permissions.InitializePermissionHandling();
		}
		world.WorldDestroyed += delegate
		{
			Dispose();
		};
		Crypto = new SessionCryptoHelper(this);
		Messages = new SessionMessageManager(this);
		Connections = new SessionConnectionManager(this);
		Sync = new SessionSyncManager(this);
		DirectMessages = new SessionDirectMessageManager(this);
		Assets = new SessionAssetTransferer(this);
	}

	/// <summary>
	/// Hosts the world: opens its listeners (on the given local addresses and ports, or the
	/// defaults) and starts the sync loop. Null when no listener could be opened.
	/// </summary>
	public static Session NewSession(World world, Dictionary<string, ushort> ports = null)
	{
		Session session = new Session(world);
		if (!session.Connections.StartListener(ports))
		{
			UniLog.Warning($"No listener could be started for {world}");
			session.Dispose();
			return null;
		}
		world.IsSynchronized = true;
		// The host takes its default role (the owner's, in a world it may save), as a joiner
		// takes its own when granted: joiners' roles are capped at it.
		world.HostUser.Role = world.Permissions.GetDefaultRole(world.HostUser);
		session.Sync.StartSyncLoop(isHost: true);
		return session;
	}

	/// <summary>
	/// Joins the session at the first of the addresses that connects; the world takes the host's
	/// state once the join is granted. Completes with false when no address could be connected.
	/// </summary>
	public static async Task<bool> JoinSession(World world, IEnumerable<Uri> addresses)
	{
		Session session = new Session(world);
		try
		{
			if (await session.Connections.ConnectToAsync(addresses).ConfigureAwait(false))
			{
				return true;
			}
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception joining session at {string.Join(", ", addresses)}:\n{ex}");
		}
		session.Dispose();
		return false;
	}

	public void Dispose()
	{
		if (IsDisposed)
		{
			return;
		}
		IsDisposed = true;
		Connections.Dispose();
		Sync.Dispose();
		Messages.Dispose();
		if (World.Session == this)
		{
			World.Session = null;
		}
	}
}
