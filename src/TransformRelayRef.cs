namespace FenrefenEngine;

/// <summary>
/// A slot reference that relays the slot's changes and the moves of its global transform to its
/// own owner, so e.g. a mesh following the slot gets its OnChanges when the slot moves.
/// </summary>
public class TransformRelayRef : RelayRef<Slot>
{
	protected override void OnReferenceChanged(Slot lastTarget, Slot newTarget)
	{
		base.OnReferenceChanged(lastTarget, newTarget);
		if (lastTarget != null)
		{
			lastTarget.WorldTransformChanged -= TransformChanged;
		}
		if (newTarget != null)
		{
			newTarget.WorldTransformChanged += TransformChanged;
		}
	}

	private void TransformChanged(Slot slot)
	{
		if (!IsInInitPhase && !IsDisposed)
		{
			Parent?.ChildChanged(this);
		}
	}

	public override void Dispose()
	{
		if (RawTarget is Slot slot)
		{
			slot.WorldTransformChanged -= TransformChanged;
		}
		base.Dispose();
	}
}
