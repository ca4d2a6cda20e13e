using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public partial class World
{
	/// <summary>
	/// Runs the action on every registered element of type T under root (root included), leaving
	/// out the subtrees of slots the filter refuses. Returns how many elements it ran on.
	/// </summary>
	public int ForeachWorldElement<T>(Slot root, Action<T> action, Predicate<Slot> slotFilter) where T : class, IWorldElement
	{
		List<T> list = new List<T>();
		foreach (var pair in ReferenceController.AllObjects)
		{
			if (pair.Value is T element && InFilteredHierarchy(element as Slot ?? element.FindNearestParent<Slot>(), root, slotFilter))
			{
				list.Add(element);
			}
		}
		foreach (T element in list)
		{
			action(element);
		}
		return list.Count;
	}

	private static bool InFilteredHierarchy(Slot slot, Slot root, Predicate<Slot> slotFilter)
	{
		for (; slot != null; slot = slot.Parent)
		{
			if (slotFilter != null && !slotFilter(slot))
			{
				return false;
			}
			if (slot == root)
			{
				return true;
			}
		}
		return false;
	}
}
