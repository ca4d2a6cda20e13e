namespace FenrefenEngine;

/// <summary>
/// A reference to something its owner made for itself: when the owner is destroyed, the target
/// (a slot or a component) is destroyed with it.
/// </summary>
public class CleanupRef<T> : SyncRef<T> where T : class, IWorldElement
{
	internal override void PrepareDestroy()
	{
		base.PrepareDestroy();
		if (World == null || World.IsDestroyed)
		{
			return;
		}
		if (Target is IDestroyable target && !target.IsDestroyed && !(target is Slot { IsRootSlot: true }))
		{
			target.Destroy();
		}
	}
}
