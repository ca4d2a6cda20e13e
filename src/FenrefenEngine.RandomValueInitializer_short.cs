/*
 * Writes a random short between Min and Max into the short field Target links to. It draws on
 * duplication and hands the same draw to the load control on loading. Awake opens the range to the
 * whole short span.
 */
using System;
using Elements.Core;
namespace FenrefenEngine;

[Category(new string[] { "Utility/Random Value Initializer" })]
public class RandomValueInitializer_short : Component
{
	public SyncRef<IField<short>> Target;

	public Sync<short> Min;

	public Sync<short> Max;

	protected override void OnAwake()
	{
		// -32768 equals short.MinValue, so together with short.MaxValue the default range covers
		// every short.
		Min.Value = -32768;
		Max.Value = short.MaxValue;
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
		// An unlinked Target makes Randomize do nothing.
		if (Target.Target != null)
		{
			Target.Target.Value = RandomX.Range(Min.Value, Max.Value);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Target = new SyncRef<IField<short>>();
		Min = new Sync<short>();
		Max = new Sync<short>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices past 5 throw ArgumentOutOfRangeException.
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

	public static RandomValueInitializer_short __New()
	{
		return new RandomValueInitializer_short();
	}
}
