using System;

namespace FenrefenEngine.Store;

/// <summary>
/// A world record this machine visited: when it was last visited, and the record's version then.
/// </summary>
public class LocalVisit
{
	public string url { get; set; }

	public DateTime lastVisit { get; set; }

	public int recordVersion { get; set; }
}
