/*
 * Moves every child of this slot under the always-on root of the nearest ancestor container when
 * the facet is placed, the component starts or it is enabled, and pulls them back under this slot
 * when the facet is picked or the component is disabled. _targets remembers which children were
 * moved so Restore knows what to bring back. While saving, moved children are briefly put back
 * under this slot so they are saved with it, then returned to the parents they had.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/Utility" })]
public class AlwaysOnFacetModule : Component, IFacetEventReceiver
{
	// Children currently living under the always-on root; Restore empties it after reparenting
	// them here.
	protected readonly SyncRefList<Slot> _targets;

	public void OnFacetPicked(Facet facet)
	{
		Restore();
	}

	public void OnFacetPlaced(Facet facet)
	{
		Place();
	}

	private void Restore()
	{
		foreach (Slot target in _targets)
		{
			target?.SetParent(base.Slot, keepGlobalTransform: false);
			target?.SetIdentityTransform();
		}
		_targets.Clear();
	}

	private void Place()
	{
		Slot alwaysOnFacetRoot = base.Slot.GetComponentInParents<IAlwaysOnFacetContainer>()?.AlwaysOnFacetRoot;
		// With no container or no root above this slot, the children stay where they are and
		// _targets is left as it was.
		if (alwaysOnFacetRoot == null)
		{
			return;
		}
		_targets.Clear();
		// Children are copied first because reparenting them while walking base.Slot.Children
		// would change the collection being enumerated.
		List<Slot> children = Pool.BorrowList<Slot>();
		foreach (Slot child in base.Slot.Children)
		{
			children.Add(child);
		}
		foreach (Slot child in children)
		{
			child.SetParent(alwaysOnFacetRoot, keepGlobalTransform: false);
			child.SetIdentityTransform();
			_targets.Add(child);
		}
		Pool.Return(ref children);
	}

	protected override void OnStart()
	{
		base.OnStart();
		Place();
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		Restore();
	}

	protected override void OnEnabled()
	{
		base.OnEnabled();
		Place();
	}

	protected override void OnSaving(SaveControl control)
	{
		List<Slot> origParents = Pool.BorrowList<Slot>();
		control.OnBeforeSaveStart(delegate
		{
			foreach (Slot target in _targets)
			{
				if (target != null)
				{
					// Parents are stored in _targets order, skipping null targets, so the OnSaved
					// pass below can read them back by a running index.
					origParents.Add(target.Parent);
					target.SetParent(base.Slot, keepGlobalTransform: false);
				}
			}
		});
		control.OnSaved(delegate
		{
			int parentIndex = 0;
			foreach (Slot target in _targets)
			{
				target?.SetParent(origParents[parentIndex++], keepGlobalTransform: false);
			}
			Pool.Return(ref origParents);
		});
	}
}
