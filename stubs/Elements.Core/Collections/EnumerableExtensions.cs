// Replacement for Elements.Core's enumerable helpers: a single item as a sequence.
using System.Collections.Generic;

namespace Elements.Core
{
	public static class EnumerableExtensions
	{
		/// <summary>A sequence holding just the item.</summary>
		public static IEnumerable<T> AsSingleItemEnumerable<T>(this T item)
		{
			yield return item;
		}
	}
}
