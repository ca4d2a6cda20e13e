// Replacement for Elements.Core: SingleItemEnumerable, a sequence of one item without a list.
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	public readonly struct SingleItemEnumerable<T> : IEnumerable<T>
	{
		private readonly T item;

		public SingleItemEnumerable(T item)
		{
			this.item = item;
		}

		public IEnumerator<T> GetEnumerator()
		{
			yield return item;
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
