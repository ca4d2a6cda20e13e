/*
 * Writes a random double4, drawn between Min and Max, into whichever field Target references.
 * Randomizing happens when the component is duplicated or loaded, not at creation; OnAwake only
 * sets the bounds to the full double4 range. GetSyncMember maps fixed indices to the sync members
 * built in InitializeSyncMembers.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Utility/Random Value Initializer" })]
public class RandomValueInitializer_double4 : Component
{
	public SyncRef<IField<double4>> Target;

	public Sync<double4> Min;

	public Sync<double4> Max;

	protected override void OnAwake()
	{
		Min.Value = double4.MinValue;
		Max.Value = double4.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		// Randomize is registered as a loaded callback with the load control rather than called
		// directly here.
		control.OnLoaded(this, Randomize, 0);
	}

	private void Randomize()
	{
		if (Target.Target != null)
		{
			double4 min = Min.Value;
			double4 max = Max.Value;
			Target.Target.Value = RandomX.Range(in min, in max);
		}
	}

	public RandomValueInitializer_double4()
	{
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Target = new SyncRef<IField<double4>>();
		Min = new Sync<double4>();
		Max = new Sync<double4>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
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

	public static RandomValueInitializer_double4 __New()
	{
		return new RandomValueInitializer_double4();
	}
}
