/*
 * Sets the linked uint4 field to a random value between Min and Max whenever the component is
 * duplicated or loaded. New instances default to uint4's extremes.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_uint4 : Component
{
	public readonly SyncRef<IField<uint4>> Target;

	public readonly Sync<uint4> Min;

	public readonly Sync<uint4> Max;

	protected override void OnAwake()
	{
		Min.Value = uint4.MinValue;
		Max.Value = uint4.MaxValue;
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
		// A null Target means no random value is drawn or written.
		if (Target.Target != null)
		{
			Target.Target.Value = RandomX.Range(Min.Value, Max.Value);
		}
	}
}
