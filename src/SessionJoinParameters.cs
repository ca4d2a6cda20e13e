using System;

namespace FenrefenEngine;

/// <summary>
/// A session to join, as a start config gives it: by URL, or else by session ID (* for any)
/// among the sessions listed, narrowed by the filters.
/// </summary>
public class SessionJoinParameters
{
	public Uri URL { get; set; }

	public string SessionID { get; set; }

	public bool LanOnly { get; set; }

	public bool HeadlessOnly { get; set; }

	public string OnlyUniverseID { get; set; }

	public bool AutoFocus { get; set; } = true;
}
