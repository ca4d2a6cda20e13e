namespace FenrefenEngine;

/// <summary>
/// A link that drives its target: the target takes writes only while the drive's own component
/// runs (its updates, changes, events and coroutines, as the world's update manager tracks them).
/// </summary>
public class DriveRef<T> : LinkRef<T> where T : class, ILinkable
{
	public override bool IsDriving => true;

	public override bool IsModificationAllowed
	{
		get
		{
			Worker worker = Worker;
			return worker != null && World != null && World.UpdateManager.IsCurrentlyUpdating(worker);
		}
	}
}
