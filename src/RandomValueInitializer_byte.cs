/*
 * Writes a random byte between Min and Max into the linked field when the component is duplicated
 * or loaded. New instances default to the whole byte range.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_byte : Component
{
	public readonly SyncRef<IField<byte>> Target;

	public readonly Sync<byte> Min;

	public readonly Sync<byte> Max;

	protected override void OnAwake()
	{
		Min.Value = byte.MinValue;
		Max.Value = byte.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Randomize is handed to the load control as a callback instead of running during loading.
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
