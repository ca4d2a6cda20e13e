using System;

namespace FenrefenEngine;

/// <summary>
/// A reference that relays its target's changes to its own owner, so a component holding it gets
/// its OnChanges when the referenced element changes.
/// </summary>
public class RelayRef<T> : SyncRef<T> where T : class, IWorldElement
{
	protected override void OnReferenceChanged(T lastTarget, T newTarget)
	{
		if (lastTarget is IChangeable last)
		{
			last.Changed -= TargetChanged;
		}
		if (newTarget is IChangeable changeable)
		{
			changeable.Changed += TargetChanged;
		}
	}

	private void TargetChanged(IChangeable changeable)
	{
		if (!IsInInitPhase && !IsDisposed)
		{
			Parent?.ChildChanged(this);
		}
	}

	public override void Dispose()
	{
		if (RawTarget is IChangeable changeable)
		{
			changeable.Changed -= TargetChanged;
		}
		base.Dispose();
	}
}
