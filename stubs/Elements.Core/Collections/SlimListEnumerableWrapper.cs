// Replacement for Elements.Core: SlimListEnumerableWrapper, a read-only, enumerable view of a SlimList.
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Lets code outside enumerate and index a SlimList without being able to change it.
	/// </summary>
	public readonly struct SlimListEnumerableWrapper<T> : IReadOnlyList<T>
	{
		private readonly SlimList<T> _list;

		public SlimListEnumerableWrapper(SlimList<T> list)
		{
			_list = list;
		}

		public int Count => _list.Count;

		public T this[int index] => _list[index];

		public SlimList<T>.Enumerator GetEnumerator() => _list.GetEnumerator();

		IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public static explicit operator SlimListEnumerableWrapper<T>(SlimList<T> list) => new SlimListEnumerableWrapper<T>(list);
	}
}
