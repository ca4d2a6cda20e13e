/*
 * Assigns a random int4 between Min and Max to the field Target refers to. The draw runs on
 * duplication and is registered with the load control during loading. Until edited, the bounds are
 * int4.MinValue and int4.MaxValue.
 */
using System;
using Elements.Core;
namespace FenrefenEngine;

[Category(new string[] { "Utility/Random Value Initializer" })]
public class RandomValueInitializer_int4 : Component
{
	public SyncRef<IField<int4>> Target;

	public Sync<int4> Min;

	public Sync<int4> Max;

	protected override void OnAwake()
	{
		Min.Value = int4.MinValue;
		Max.Value = int4.MaxValue;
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
		// If Target links nothing, nothing is drawn or written.
		if (Target.Target != null)
		{
			// Min.Value and Max.Value are passed straight in, with no local copies.
			Target.Target.Value = RandomX.Range(Min.Value, Max.Value);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Target = new SyncRef<IField<int4>>();
		Min = new Sync<int4>();
		Max = new Sync<int4>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// The first three slots are base members; any index beyond 5 throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Target, 
			4 => Min, 
			5 => Max, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static RandomValueInitializer_int4 __New()
	{
		return new RandomValueInitializer_int4();
	}
}
