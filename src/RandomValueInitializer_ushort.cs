/*
 * Stores a random ushort between Min and Max in the target field after duplication or loading. The
 * defaults cover 0 through 65535.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_ushort : Component
{
	public readonly SyncRef<IField<ushort>> Target;

	public readonly Sync<ushort> Min;

	public readonly Sync<ushort> Max;

	protected override void OnAwake()
	{
		Min.Value = ushort.MinValue;
		Max.Value = ushort.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Randomize is handed to the load control as a callback rather than called during loading.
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
