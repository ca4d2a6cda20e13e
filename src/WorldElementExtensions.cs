/*
 * Extension helpers for world elements. They filter out null, removed or local elements and walk
 * the Parent chain to test ancestry, find the nearest ancestor of a type, list ancestors, or find
 * the nearest component or slot. GetAllocatingUser maps an element's RefID to the user whose
 * allocation range contains it.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine
{
	public static class WorldElementExtensions
	{
		/// <summary>
		/// Get's rid of null and destroyed elements
		/// </summary>
		public static T FilterWorldElement<T>(this T element) where T : class, IWorldElement
		{
			if (element == null || element.IsRemoved) return null;
			return element;
		}

		/// <summary>
		/// Get's rid of null, destroyed and local elements
		/// </summary>
		public static T FilterGlobalWorldElement<T>(this T element) where T : class, IWorldElement
		{
			if (element == null || element.IsRemoved || element.IsLocalElement) return null;
			return element;
		}

		/// <summary>
		/// Tests strict ancestry, so the element itself does not count. A null receiver throws
		/// because its Parent is read.
		/// </summary>
		public static bool IsChildOfElement(this IWorldElement worldElement, IWorldElement element)
		{
			if (worldElement.Parent == null) return false;
			if (worldElement.Parent == element) return true;
			return worldElement.Parent.IsChildOfElement(element);
		}

		/// <summary>
		/// Checks the element itself first. A match rejected by the filter continues upward, and
		/// the search returns null once it passes the top of the chain.
		/// </summary>
		public static T FindNearestParent<T>(this IWorldElement worldElement, Predicate<T> filter = null) where T : class, IWorldElement
		{
			if (worldElement == null) return null;
			var result = worldElement as T;

			if (result != null)
				if (filter == null || filter(result))
					return result;
				else
					return FindNearestParent(worldElement.Parent, filter);
			return FindNearestParent(worldElement.Parent, filter);
		}

		/// <summary>
		/// Yields the ancestors nearest first and does not yield the element itself.
		/// </summary>
		public static IEnumerable<IWorldElement> EnumerateParents(this IWorldElement worldElement)
		{
			var p = worldElement.Parent;
			while (p != null)
			{
				yield return p;
				p = p.Parent;
			}
		}

		/// <summary>
		/// Includes the element itself and checks for Component before Slot.
		/// </summary>
		public static IWorldElement FindNearestComponentOrSlot(this IWorldElement worldElement)
		{
			if (worldElement == null) return null;
			var asComponent = worldElement as Component;
			if (asComponent != null)
			{
				return asComponent;
			}
			var asSlot = worldElement as Slot;
			if (asSlot != null)
			{
				return asSlot;
			}
			return FindNearestComponentOrSlot(worldElement.Parent);
		}

		/// <summary>
		/// The slot the element is on (a slot is its own), or null when it is on none.
		/// </summary>
		public static Slot TryGetSlot(this IWorldElement worldElement)
		{
			return worldElement.FindNearestParent<Slot>();
		}

		public static User GetAllocatingUser(this IWorldElement element)
		{
			if (element == null)
				return null;
			var refID = element.ReferenceID;
			// Splits the RefID into a position and an allocation user id, then finds that user.
			refID.ExtractIDs(out var position, out var user);
			var possiblyAllocatingUser = element.World.GetUserByAllocationID(user);
			if (possiblyAllocatingUser == null)
				return null;
			// Example: with AllocationIDStart 1000 and position 900, the result is null.
			if (position < possiblyAllocatingUser.AllocationIDStart)
				return null;
			return possiblyAllocatingUser;
		}
	}
}
