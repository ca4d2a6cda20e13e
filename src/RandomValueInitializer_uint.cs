/*
 * Gives the targeted uint field a random value between Min and Max on duplication or load. The
 * defaults cover 0 through uint.MaxValue.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_uint : Component
{
	public readonly SyncRef<IField<uint>> Target;

	public readonly Sync<uint> Min;

	public readonly Sync<uint> Max;

	protected override void OnAwake()
	{
		Min.Value = uint.MinValue;
		Max.Value = uint.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Randomize runs from the load control's callback, not here during loading.
		control.OnLoaded(this, Randomize);
	}

	private void Randomize()
	{
		if (Target.Target != null)
		{
			Target.Target.Value = RandomX.Range(Min.Value, Max.Value);
		}
	}
}
