/*
 * Picks a weighted random template and duplicates it into the spawn space. The copy is then placed
 * at a global point and made active.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform" })]
public partial class RandomObjectSpawner : Component
{
	public SyncList<SpawnData> Templates;

	public RootSpace SpawnSpace;

	protected override void OnAttach()
	{
		base.OnAttach();
		// Each time the component is attached, the spawn space is set to the local space of the
		// slot's parent.
		SpawnSpace.UseLocalSpaceOfParent(base.Slot);
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void Spawn()
	{
		SpawnAtPoint(base.Slot.GlobalPosition);
	}

	[SyncMethod(typeof(Action<float3>), new string[] { })]
	public void SpawnAtPoint(float3 point)
	{
		// An empty list spawns nothing, and a chosen entry with no Template target also spawns
		// nothing.
		if (Templates.Count == 0)
		{
			return;
		}
		SpawnData randomWithWeight = Templates.GetRandomWithWeight((SpawnData c) => c.Weight.Value);
		if (!(randomWithWeight.Template.Target == null))
		{
			Slot spawnedSlot = randomWithWeight.Template.Target.Duplicate(SpawnSpace.Space);
			spawnedSlot.GlobalPosition = point;
			// The copy is switched on, so a template slot kept inactive still produces an active
			// object.
			spawnedSlot.ActiveSelf = true;
		}
	}
}
