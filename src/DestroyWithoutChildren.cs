/*
 * Destroys its slot once it has no children. Each child removal marks the component dirty, and the
 * following OnChanges checks the child count.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform")]
public class DestroyWithoutChildren : Component
{
	protected override void OnAwake()
	{
		base.OnAwake();
		base.Slot.ChildRemoved += Slot_ChildRemoved;
	}

	protected override void OnDestroy()
	{
		base.Slot.ChildRemoved -= Slot_ChildRemoved;
		base.OnDestroy();
	}

	private void Slot_ChildRemoved(Slot slot, Slot child)
	{
		MarkChangeDirty();
	}

	protected override void OnChanges()
	{
		if (base.Slot.ChildrenCount == 0)
		{
			base.Slot.Destroy();
		}
	}
}
