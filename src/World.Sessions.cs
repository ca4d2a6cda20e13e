using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The world's network session: the session it is shared in, if any, and the users its joiners
/// become.
/// </summary>
public partial class World
{
	/// <summary>
	/// The session the world is hosted or joined in; null for a world of this machine alone.
	/// </summary>
	public Session Session { get; internal set; }

	private SyncController syncController;

	private ConnectorManager connectorManager;

	/// <summary>
	/// Hands the data model between the session's sync thread and the world's update.
	/// </summary>
	public ConnectorManager ConnectorManager => connectorManager ??= new ConnectorManager();

	/// <summary>
	/// Encodes the world's changes and streams into sync messages and applies those received.
	/// </summary>
	public SyncController SyncController => syncController ??= new SyncController(this);

	/// <summary>
	/// Makes the user of a joiner whose join the authority granted, from what its join request
	/// told of it.
	/// </summary>
	internal User CreateJoiningUser(SessionConnection connection)
	{
		User user = CreateUser();
		user.SetupJoiningUser(connection);
		return user;
	}

	/// <summary>
	/// The elements this machine removed in the sync tick are gone for good once the host
	/// confirmed it. The world disposes removed elements at once and keeps none back, so nothing
	/// is left to destroy.
	/// </summary>
	internal void DestroyTrash(ulong syncTick)
	{
	}

	/// <summary>
	/// An extra user ID (a platform's) as it goes into the join request; the IDs travel and are
	/// kept as the platform gives them.
	/// </summary>
	public void ProcessExtraId(ref string key, ref string id)
	{
	}

	/// <summary>
	/// A string kept by <see cref="ProcessExtraId"/>, as it was given.
	/// </summary>
	public string DeobfuscateString(string str)
	{
		return str;
	}

	/// <summary>
	/// Whether this update stopped its session's message processing, so that its end resumes it. A
	/// joining world's session starts its sync loop only once its connection is up; until then
	/// there is nothing to stop.
	/// </summary>
	private bool sessionProcessingStopped;

	partial void BeginSessionUpdate()
	{
		sessionProcessingStopped = Session != null && Session.Sync.IsSyncLoopRunning;
		if (sessionProcessingStopped)
		{
			Session.Sync.StopProcessing();
		}
	}

	/// <summary>
	/// The changes of the update (and those received before it) are validated against the users'
	/// roles before the session sends them on.
	/// </summary>
	partial void EndSessionUpdate()
	{
		if (sessionProcessingStopped && Session != null)
		{
			Permissions.RunValidations();
			Session.Sync.ResumeProcessing();
		}
	}

	/// <summary>
	/// Hosts the world as a session on its transports (at the given ports, or the defaults), so
	/// that other engines can join it.
	/// </summary>
	public Session StartSession(Dictionary<string, ushort> ports = null)
	{
		if (Session != null)
		{
			throw new InvalidOperationException("The world is already in a session");
		}
		return Session.NewSession(this, ports);
	}

	/// <summary>
	/// A joined world's own user is the one the host made for it (by its RefID in the grant), once
	/// the host's state is in; the host's user stays the host.
	/// </summary>
	internal void AssignJoinedLocalUser(RefID userId)
	{
		LocalUser = TryGetUser(userId) ?? throw new InvalidOperationException($"The host's state has no user {userId}");
	}
}
