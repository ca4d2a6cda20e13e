using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Keeps the world's elements whose drive was released: while driven their values were changed
/// on this machine alone, so the authority sends their state to the others again.
/// </summary>
public class LinkManager
{
	private readonly HashSet<SyncElement> releasedDrives = new HashSet<SyncElement>();

	internal void DriveReleased(SyncElement element)
	{
		lock (releasedDrives)
		{
			releasedDrives.Add(element);
		}
	}

	/// <summary>
	/// Adds the elements released since the last call that are still there and not driven again,
	/// and forgets them all.
	/// </summary>
	public void GetReleasedDrives(List<SyncElement> list)
	{
		lock (releasedDrives)
		{
			foreach (SyncElement element in releasedDrives)
			{
				if (!element.IsRemoved && !element.IsDriven)
				{
					list.Add(element);
				}
			}
			releasedDrives.Clear();
		}
	}
}
