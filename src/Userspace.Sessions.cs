using System.Collections.Generic;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// How this machine shows itself to the sessions it joins, and the sessions its worlds are
/// hosted in.
/// </summary>
public partial class Userspace
{
	/// <summary>
	/// The machine runs as a kiosk: its users get no item shelves and can't change its setup.
	/// </summary>
	public static bool KioskMode { get; set; }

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
}
