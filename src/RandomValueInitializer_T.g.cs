using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Utility/Random Value Initializer" })]
public class RandomValueInitializer_double3 : Component
{
	public SyncRef<IField<double3>> Target;

	public Sync<double3> Min;

	public Sync<double3> Max;

	protected override void OnAwake()
	{
		Min.Value = double3.MinValue;
		Max.Value = double3.MaxValue;
	}

	protected override void OnDuplicate()
	{
		Randomize();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		control.OnLoaded(this, Randomize, 0);
	}

	private void Randomize()
	{
		if (Target.Target != null)
		{
			double3 min = Min.Value;
			double3 max = Max.Value;
			Target.Target.Value = RandomX.Range(in min, in max);
		}
	}

	public RandomValueInitializer_double3()
	{
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Target = new SyncRef<IField<double3>>();
		Min = new Sync<double3>();
		Max = new Sync<double3>();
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

	public static RandomValueInitializer_double3 __New()
	{
		return new RandomValueInitializer_double3();
	}
}
