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
}
