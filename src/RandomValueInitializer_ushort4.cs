/*
 * Assigns a random ushort4 drawn from Min to Max to the linked field on duplication or load. New
 * components default to ushort4's MinValue and MaxValue.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_ushort4 : Component
{
	public readonly SyncRef<IField<ushort4>> Target;

	public readonly Sync<ushort4> Min;

	public readonly Sync<ushort4> Max;

	protected override void OnAwake()
	{
		Min.Value = ushort4.MinValue;
		Max.Value = ushort4.MaxValue;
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
		// A null Target skips the draw, so nothing is written.
		if (Target.Target != null)
		{
			Target.Target.Value = RandomX.Range(Min.Value, Max.Value);
		}
	}
}
