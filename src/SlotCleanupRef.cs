namespace FenrefenEngine;

/// <summary>
/// A reference to something its owner made for itself: when the owner is destroyed, the slot of
/// the target (the target itself when it is a slot) is destroyed with it.
/// </summary>
public class SlotCleanupRef<T> : SyncRef<T> where T : class, IWorldElement
{
	internal override void PrepareDestroy()
	{
		base.PrepareDestroy();
		if (World == null || World.IsDestroyed)
		{
			return;
		}
		Slot slot = Target as Slot ?? (Target as Component)?.Slot;
		if (slot != null && !slot.IsRootSlot && !slot.IsDestroyed)
		{
			slot.Destroy();
		}
	}
}
