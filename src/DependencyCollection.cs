/*
 * Collects the world elements that a saved root depends on, and tracks the active slot hierarchy
 * of every added slot so callers can tell when an element is already covered. Both internal sets
 * are borrowed from Pool in the constructor. GetDependenciesAndReturn must be called once at the
 * end: it returns the hierarchy set to the pool and hands the elements set to the caller, who then
 * owns it.
 */
using System.Collections.Generic;
using Elements.Core;
namespace FenrefenEngine;

public readonly struct DependencyCollection
{
	private readonly HashSet<IWorldElement> elements;

	private readonly HashSet<Slot> hierarchy;

	/// <summary>
	/// Supplied by the caller rather than borrowed, so it is never returned to the pool here.
	/// </summary>
	private readonly HashSet<Slot> rootHierarchy;

	public readonly Slot root;

	public readonly bool assetOnly;

	public readonly bool saveNonPersistent;

	public DependencyCollection(Slot root, bool assetOnly, bool saveNonPersistent, HashSet<Slot> rootHierarchy)
	{
		this.root = root;
		this.assetOnly = assetOnly;
		this.saveNonPersistent = saveNonPersistent;
		this.rootHierarchy = rootHierarchy;
		elements = Pool.BorrowHashSet<IWorldElement>();
		hierarchy = Pool.BorrowHashSet<Slot>();
	}

	/// <summary>
	/// An element counts as inside the root hierarchy when its nearest parent Slot is in the
	/// caller's set.
	/// </summary>
	public bool IsInRootHierarchy(IWorldElement element)
	{
		return rootHierarchy.Contains(element.FindNearestParent<Slot>());
	}

	public bool IsInDependencyHierarchy(Slot slot)
	{
		return hierarchy.Contains(slot);
	}

	/// <summary>
	/// Adding a slot absorbs existing entries whose nearest Slot lies in its active hierarchy, so
	/// the slot alone stands for them; inactive descendants are not marked.
	/// </summary>
	public void AddDependencySlot(Slot slot)
	{
		HashSet<Slot> slotHierarchy = Pool.BorrowHashSet<Slot>();
		slot.GenerateHierarchy(slotHierarchy, includeInactive: false);
		elements.RemoveWhere((IWorldElement e) => slotHierarchy.Contains(e.FindNearestParent<Slot>()));
		elements.Add(slot);
		foreach (Slot item in slotHierarchy)
		{
			hierarchy.Add(item);
		}
		Pool.Return(ref slotHierarchy);
	}

	public bool Contains(IWorldElement element)
	{
		return elements.Contains(element);
	}

	/// <summary>
	/// Returns false for a duplicate and leaves the hierarchy unchanged; a new Slot also marks its
	/// active descendants.
	/// </summary>
	public bool AddElement(IWorldElement element)
	{
		if (elements.Add(element))
		{
			(element as Slot)?.GenerateHierarchy(hierarchy, includeInactive: false);
			return true;
		}
		return false;
	}

	public static HashSet<IWorldElement> GetDependenciesAndReturn(ref DependencyCollection collection)
	{
		HashSet<IWorldElement> dependencies = collection.elements;
		HashSet<Slot> slotHierarchy = collection.hierarchy;
		// The caller owns the returned elements set, and the collection is reset to default,
		// leaving its sets null.
		Pool.Return(ref slotHierarchy);
		collection = default(DependencyCollection);
		return dependencies;
	}
}
