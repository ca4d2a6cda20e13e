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
}
