/*
 * Writes a random ulong from Min to Max into the referenced field on duplication or after loading.
 * The defaults span 0 through ulong.MaxValue.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_ulong : Component
{
	public readonly SyncRef<IField<ulong>> Target;

	public readonly Sync<ulong> Min;

	public readonly Sync<ulong> Max;

	protected override void OnAwake()
	{
		Min.Value = ulong.MinValue;
		Max.Value = ulong.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Randomize is passed to the load control's callback instead of being called during
		// loading.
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
