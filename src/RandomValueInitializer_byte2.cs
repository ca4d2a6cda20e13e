/*
 * Writes a random byte2 between Min and Max into the linked field when the component is duplicated
 * or loaded. New instances start from byte2's full MinValue to MaxValue range.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_byte2 : Component
{
	public readonly SyncRef<IField<byte2>> Target;

	public readonly Sync<byte2> Min;

	public readonly Sync<byte2> Max;

	protected override void OnAwake()
	{
		Min.Value = byte2.MinValue;
		Max.Value = byte2.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		control.OnLoaded(this, Randomize);
	}

	private void Randomize()
	{
		// With no linked field, nothing is drawn or written.
		if (Target.Target != null)
		{
			Target.Target.Value = RandomX.Range(Min.Value, Max.Value);
		}
	}
}
