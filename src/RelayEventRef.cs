using System;

namespace FenrefenEngine;

/// <summary>
/// A reference that raises <see cref="TargetReferenceChanged"/> when it is pointed at another
/// target and whenever its target changes, so its owner can react to either.
/// </summary>
public class RelayEventRef<T> : SyncRef<T> where T : class, IWorldElement
{
	public event Action<T> TargetReferenceChanged;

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
		if (!IsInInitPhase)
		{
			TargetReferenceChanged?.Invoke(newTarget);
		}
	}

	private void TargetChanged(IChangeable changeable)
	{
		if (!IsInInitPhase && !IsDisposed)
		{
			TargetReferenceChanged?.Invoke(changeable as T);
		}
	}

	public override void Dispose()
	{
		if (RawTarget is IChangeable changeable)
		{
			changeable.Changed -= TargetChanged;
		}
		TargetReferenceChanged = null;
		base.Dispose();
	}
}
