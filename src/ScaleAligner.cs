/*
 * Drives the scale field of each slot in an ordered target list. The list is kept in step with the
 * children handed in by the AutoAddChildrenBase hooks, and each entry pairs a slot with a drive on
 * its scale.
 */
using System;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class ScaleAligner : AutoAddChildrenBase
{
	private class Target : SyncObject
	{
		public readonly SyncRef<Slot> TargetSlot;

		public readonly FieldDrive<float3> ScaleDrive;
	}

	public readonly Sync<float3> BaseSize;

	public readonly Sync<float3> Increment;

	public readonly Sync<float3> Multiplier;

	public readonly Sync<bool> NonUniform;

	private readonly SyncList<Target> _targets;

	public int TargetCount => _targets.Count;

	public Slot this[int index] => _targets[index].TargetSlot.Target;

	public void AddTarget(Slot slot)
	{
		InsertTarget(slot, _targets.Count);
	}

	public void InsertTarget(Slot slot, int index)
	{
		// Inserting does not check for duplicates; only AddChild skips a slot that is already
		// listed.
		Target target = _targets.Insert(index);
		target.TargetSlot.Target = slot;
		target.ScaleDrive.Target = slot.Scale_Field;
	}

	public void RemoveTarget(Slot slot)
	{
		_targets.RemoveAll((Target t) => t.TargetSlot.Target == slot);
	}

	public override void AddChild(Slot child)
	{
		if (!_targets.Any((Target item) => item.TargetSlot.Target == child))
		{
			AddTarget(child);
		}
	}

	public override void RemoveChild(Slot child)
	{
		// Also prunes entries whose slot reference has become null, so removing any child clears
		// out deleted targets.
		_targets.RemoveAll((Target item) => item.TargetSlot.Target == child || item.TargetSlot.Target == null);
	}
}
