/*
 * Assigns a random byte3 between Min and Max to the referenced field after duplication or after
 * loading. Fresh components default to byte3's MinValue and MaxValue.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility/Random Value Initializer")]
public class RandomValueInitializer_byte3 : Component
{
	public readonly SyncRef<IField<byte3>> Target;

	public readonly Sync<byte3> Min;

	public readonly Sync<byte3> Max;

	protected override void OnAwake()
	{
		Min.Value = byte3.MinValue;
		Max.Value = byte3.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Randomize is deferred to the load control's callback rather than run here.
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
