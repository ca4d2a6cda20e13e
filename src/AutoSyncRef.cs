namespace FenrefenEngine;

/// <summary>
/// A reference that clears itself once its target is destroyed, so it never keeps pointing at
/// an element that is gone.
/// </summary>
public class AutoSyncRef<T> : SyncRef<T> where T : class, IWorldElement
{
	protected override void OnReferenceChanged(T lastTarget, T newTarget)
	{
		base.OnReferenceChanged(lastTarget, newTarget);
		if (lastTarget is IDestroyable last)
			last.Destroyed -= TargetDestroyed;
		if (newTarget is IDestroyable next)
			next.Destroyed += TargetDestroyed;
	}

	private void TargetDestroyed(IDestroyable destroyed)
	{
		if (!IsDisposed && RawTarget == destroyed)
			Target = null;
	}
}
