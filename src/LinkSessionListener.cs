using System;

namespace FenrefenEngine;

/// <summary>
/// The listening side of the external link's LAN announcements. Link hosts repeat their
/// announcement at this interval, so a listener can drop a host it has not heard from for longer.
/// </summary>
public static class LinkSessionListener
{
	public static readonly TimeSpan ANNOUNCE_INTERVAL = TimeSpan.FromSeconds(5.0);
}
