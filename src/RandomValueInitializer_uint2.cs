/*
 * Gives the targeted uint2 field a random value between Min and Max on duplication or load. On
 * awake the range is set to uint2's MinValue and MaxValue.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_uint2 : Component
{
	public readonly SyncRef<IField<uint2>> Target;

	public readonly Sync<uint2> Min;

	public readonly Sync<uint2> Max;

	protected override void OnAwake()
	{
		Min.Value = uint2.MinValue;
		Max.Value = uint2.MaxValue;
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
		// With no target field linked, the draw is skipped.
		if (Target.Target != null)
		{
			Target.Target.Value = RandomX.Range(Min.Value, Max.Value);
		}
	}
}
