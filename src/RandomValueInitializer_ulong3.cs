/*
 * Fills the linked ulong3 field with a random value from Min to Max when the component is
 * duplicated or loaded. The starting range is ulong3's full span.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_ulong3 : Component
{
	public readonly SyncRef<IField<ulong3>> Target;

	public readonly Sync<ulong3> Min;

	public readonly Sync<ulong3> Max;

	protected override void OnAwake()
	{
		Min.Value = ulong3.MinValue;
		Max.Value = ulong3.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Randomize runs from the load control's callback rather than during loading itself.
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
