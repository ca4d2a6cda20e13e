/*
 * Puts a random sbyte between Min and Max into the linked field after duplication or loading. The
 * defaults span sbyte's full range, from -128 to 127.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_sbyte : Component
{
	public readonly SyncRef<IField<sbyte>> Target;

	public readonly Sync<sbyte> Min;

	public readonly Sync<sbyte> Max;

	protected override void OnAwake()
	{
		Min.Value = sbyte.MinValue;
		Max.Value = sbyte.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Randomize is passed to the load control as a callback rather than called during loading.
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
