// Replacement for Elements.Core's list helpers: sizing a list to an exact count (EnsureExactCount), as the
// finger pose code calls it, and adding an item only when the list lacks it (AddUnique).
using System.Collections.Generic;

namespace Elements.Core
{
	public static class ListExtensions
	{
		/// <summary>
		/// Adds the item unless the list already holds it; true when it was added.
		/// </summary>
		public static bool AddUnique<T>(this List<T> list, T item)
		{
			if (list.Contains(item))
			{
				return false;
			}
			list.Add(item);
			return true;
		}

		/// <summary>
		/// Makes the list hold exactly count items: extra items are removed from the end, missing ones
		/// are added as default values.
		/// </summary>
		public static void EnsureExactCount<T>(this List<T> list, int count)
		{
			if (list.Count > count)
			{
				list.RemoveRange(count, list.Count - count);
				return;
			}
			while (list.Count < count)
			{
				list.Add(default(T));
			}
		}

		/// <summary>
		/// Removes the last item of the list and returns it (the list must not be empty).
		/// </summary>
		public static T TakeLast<T>(this List<T> list)
		{
			T item = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
			return item;
		}
	}
}
