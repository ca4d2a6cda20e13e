using System.Linq;

namespace FenrefenEngine;

public partial class World
{
	/// <summary>
	/// The users present in the world, as the session listing counts them.
	/// </summary>
	public int ActiveUserCount => AllUsers.Count((User u) => u.IsPresent);
}
