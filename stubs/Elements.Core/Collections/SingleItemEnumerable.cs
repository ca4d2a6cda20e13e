// Replacement for Elements.Core's SingleItemEnumerable: a sequence of one item.
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	public readonly struct SingleItemEnumerable<T> : IEnumerable<T>
	{
		private readonly T _item;

		public SingleItemEnumerable(T item)
		{
			_item = item;
		}

		public IEnumerator<T> GetEnumerator()
		{
			yield return _item;
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
