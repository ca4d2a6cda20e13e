/*
 * Maintains an ordered list of target slots, with each entry holding a reference to the slot and a
 * drive on that slot's position field. Alongside the list it keeps a direction, per-axis alignment
 * settings for the whole group and for each element, and a separation value. Children reported
 * through AddChild and RemoveChild flow into the list, and AddChild skips duplicates.
 * AcceptBounded filters bounded elements against ExcludeList, and OnAwake caches it once as the
 * _boundedFilter predicate.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public partial class AxisAligner : AutoAddChildrenBase
{
	public enum AxisDir
	{
		Xpos,
		Xneg,
		Ypos,
		Yneg,
		Zpos,
		Zneg
	}

	public enum Align
	{
		Neg,
		Mid,
		Pos
	}

	// Pairs a slot with the drive on its position field; InsertTarget sets both at once, so the
	// drive points at that entry's own slot.
	private class Target : SyncObject
	{
		public readonly SyncRef<Slot> TargetSlot;

		public readonly FieldDrive<float3> PositionDrive;
	}

	public readonly Sync<AxisDir> Direction;

	public readonly Sync<Align> GlobalAxisXAlign;

	public readonly Sync<Align> GlobalAxisYAlign;

	public readonly Sync<Align> GlobalAxisZAlign;

	public readonly Sync<Align> ElementAxisXAlign;

	public readonly Sync<Align> ElementAxisYAlign;

	public readonly Sync<Align> ElementAxisZAlign;

	public readonly Sync<float> Separation;

	public readonly SyncRefList<IBounded> ExcludeList;

	private Predicate<IBounded> _boundedFilter;

	// Linear scan by reference equality: returns false when the element is in ExcludeList, and
	// true otherwise, including when the list is empty.
	private bool AcceptBounded(IBounded bounded)
	{
		for (int i = 0; i < ExcludeList.Count; i++)
		{
			if (ExcludeList[i] == bounded)
			{
				return false;
			}
		}
		return true;
	}

	public int TargetCount => _targets.Count;

	public void AddTarget(Slot slot)
	{
		// Appending is inserting at the current count, so the new entry goes last.
		InsertTarget(slot, _targets.Count);
	}

	public void InsertTarget(Slot slot, int index)
	{
		Target target = _targets.Insert(index);
		target.TargetSlot.Target = slot;
		target.PositionDrive.Target = slot.Position_Field;
	}

	public void RemoveTarget(Slot slot)
	{
		// Removes every entry for this slot, so any duplicates added through AddTarget or
		// InsertTarget go together.
		_targets.RemoveAll((Target t) => t.TargetSlot.Target == slot);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		_boundedFilter = AcceptBounded;
	}

	public Slot this[int index] => _targets[index].TargetSlot.Target;

	public override void AddChild(Slot child)
	{
		// Skips a slot that is already targeted, so repeated notifications for one child add no
		// second entry.
		if (!_targets.Any((Target item) => item.TargetSlot.Target == child))
		{
			AddTarget(child);
		}
	}

	public override void RemoveChild(Slot child)
	{
		// Also drops entries whose slot reference is null.
		_targets.RemoveAll((Target item) => item.TargetSlot.Target == child || item.TargetSlot.Target == null);
	}

	// Maps axis 0, 1 and 2 to X, Y and Z, and element picks the Element setting over the Global
	// one; for example GetAlignment(1, true) returns ElementAxisYAlign.Value. Any other axis index
	// throws.
	private Align GetAlignment(int axis, bool element)
	{
		switch (axis)
		{
		case 0:
			if (!element)
			{
				return GlobalAxisXAlign.Value;
			}
			return ElementAxisXAlign.Value;
		case 1:
			if (!element)
			{
				return GlobalAxisYAlign.Value;
			}
			return ElementAxisYAlign.Value;
		case 2:
			if (!element)
			{
				return GlobalAxisZAlign.Value;
			}
			return ElementAxisZAlign.Value;
		default:
			throw new Exception("Invalid axis index");
		}
	}
}
