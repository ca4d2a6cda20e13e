/*
 * Puts a random sbyte2 between Min and Max into the linked field after duplication or loading. New
 * components begin with sbyte2's full MinValue to MaxValue span.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_sbyte2 : Component
{
	public readonly SyncRef<IField<sbyte2>> Target;

	public readonly Sync<sbyte2> Min;

	public readonly Sync<sbyte2> Max;

	protected override void OnAwake()
	{
		Min.Value = sbyte2.MinValue;
		Max.Value = sbyte2.MaxValue;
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
		// An unset Target skips the draw, so no value is written.
		if (Target.Target != null)
		{
			Target.Target.Value = RandomX.Range(Min.Value, Max.Value);
		}
	}
}
