// Replacement for Elements.Core: picking random elements of a list.
using System.Collections.Generic;

namespace Elements.Core
{
	public static class RandomListExtensions
	{
		/// <summary>A random element of the list, or the default when it is empty.</summary>
		public static T GetRandom<T>(this IList<T> list)
		{
			return list.Count == 0 ? default(T) : list[RandomX.Range(0, list.Count)];
		}

		/// <summary>
		/// Up to count different elements of the list, picked at random (all of them, shuffled,
		/// when it has no more).
		/// </summary>
		public static List<T> TakeRandomSet<T>(this IList<T> list, int count)
		{
			List<T> pool = new List<T>(list);
			List<T> result = new List<T>();
			while (result.Count < count && pool.Count > 0)
			{
				int index = RandomX.Range(0, pool.Count);
				result.Add(pool[index]);
				pool[index] = pool[pool.Count - 1];
				pool.RemoveAt(pool.Count - 1);
			}
			return result;
		}
	}
}
