/*
 * Draws a random float4 between Min and Max into the field Target refers to. The draw runs when
 * the component is duplicated and is registered with the load control on loading. Awake starts the
 * bounds at float4.MinValue and float4.MaxValue.
 */
using System;
using Elements.Core;
namespace FenrefenEngine;

[Category(new string[] { "Utility/Random Value Initializer" })]
public class RandomValueInitializer_float4 : Component
{
	public SyncRef<IField<float4>> Target;

	public Sync<float4> Min;

	public Sync<float4> Max;

	protected override void OnAwake()
	{
		Min.Value = float4.MinValue;
		Max.Value = float4.MaxValue;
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
		// With Target unset, nothing is drawn or written.
		if (Target.Target != null)
		{
			float4 min = Min.Value;
			float4 max = Max.Value;
			// RandomX.Range is called with the bounds by ref, using the local copies made just
			// above.
			Target.Target.Value = RandomX.Range(ref min, ref max);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Target = new SyncRef<IField<float4>>();
		Min = new Sync<float4>();
		Max = new Sync<float4>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices beyond 5 throw ArgumentOutOfRangeException.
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

	public static RandomValueInitializer_float4 __New()
	{
		return new RandomValueInitializer_float4();
	}
}
