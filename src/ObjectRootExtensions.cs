/*
 * Finds a slot's object root through GetComponentInParents, using ObjectRoot alone or any
 * IObjectRoot, and returns the slot itself when none is found.
 */
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

public static class ObjectRootExtensions
{
	public static Slot GetObjectRoot(this Slot slot, bool onlyExplicit = false)
	{
		if (onlyExplicit)
		{
			return slot.GetComponentInParents<ObjectRoot>()?.Slot ?? slot;
		}
		return slot.GetComponentInParents<IObjectRoot>()?.Slot ?? slot;
	}

	public static Slot GetObjectRoot(this Slot slot, Slot stopAt, bool onlyExplicit = false)
	{
		Slot objectRoot = slot.GetObjectRoot(onlyExplicit);
		if (object.ReferenceEquals(objectRoot, slot))
		{
			return objectRoot;
		}
		// If stopAt lies under the found root, the slot itself is returned instead.
		if (stopAt.IsChildOf(objectRoot, true))
		{
			return slot;
		}
		return objectRoot;
	}
}
