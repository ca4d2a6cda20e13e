// Replacement for Elements.Core: SlimList, a list struct that allocates nothing until used.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// A list held in a struct: an empty one (default) allocates nothing. Keep it in a non-readonly
	/// field, since its methods change the struct.
	/// </summary>
	public struct SlimList<T> : IList<T>, IReadOnlyList<T>
	{
		private T[] _items;
		private int _count;

		public int Count => _count;

		public T this[int index]
		{
			get
			{
				CheckIndex(index);
				return _items[index];
			}
			set
			{
				CheckIndex(index);
				_items[index] = value;
			}
		}

		public void Add(T item)
		{
			if (_items == null || _count == _items.Length)
			{
				Array.Resize(ref _items, Math.Max(4, _count * 2));
			}
			_items[_count++] = item;
		}

		public int IndexOf(T item) => _count == 0 ? -1 : Array.IndexOf(_items, item, 0, _count);

		public int FindIndex(Predicate<T> match)
		{
			for (int i = 0; i < _count; i++)
			{
				if (match(_items[i]))
				{
					return i;
				}
			}
			return -1;
		}

		public bool Remove(T item)
		{
			int index = IndexOf(item);
			if (index < 0)
			{
				return false;
			}
			RemoveAt(index);
			return true;
		}

		public void RemoveAt(int index)
		{
			CheckIndex(index);
			_count--;
			Array.Copy(_items, index + 1, _items, index, _count - index);
			_items[_count] = default;
		}

		/// <summary>Removes every item that matches and returns how many went.</summary>
		public int RemoveAll(Predicate<T> match)
		{
			int kept = 0;
			for (int i = 0; i < _count; i++)
			{
				if (!match(_items[i]))
				{
					_items[kept++] = _items[i];
				}
			}
			int removed = _count - kept;
			Array.Clear(_items ?? Array.Empty<T>(), kept, removed);
			_count = kept;
			return removed;
		}

		public void Sort(Comparison<T> comparison)
		{
			if (_count > 1)
			{
				Array.Sort(_items, 0, _count, Comparer<T>.Create(comparison));
			}
		}

		public void Clear()
		{
			if (_items != null)
			{
				Array.Clear(_items, 0, _count);
			}
			_count = 0;
		}

		public void Insert(int index, T item)
		{
			if ((uint)index > (uint)_count)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}
			Add(item);
			Array.Copy(_items, index, _items, index + 1, _count - 1 - index);
			_items[index] = item;
		}

		public bool Contains(T item) => IndexOf(item) >= 0;

		public void CopyTo(T[] array, int arrayIndex)
		{
			if (_count > 0)
			{
				Array.Copy(_items, 0, array, arrayIndex, _count);
			}
		}

		bool ICollection<T>.IsReadOnly => false;

		private void CheckIndex(int index)
		{
			if ((uint)index >= (uint)_count)
			{
				throw new ArgumentOutOfRangeException(nameof(index));
			}
		}

		public Enumerator GetEnumerator() => new Enumerator(_items, _count);

		IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		/// <summary>Walks the items as they were when it was made.</summary>
		public struct Enumerator : IEnumerator<T>
		{
			private readonly T[] _items;
			private readonly int _count;
			private int _index;

			internal Enumerator(T[] items, int count)
			{
				_items = items;
				_count = count;
				_index = -1;
			}

			public T Current => _items[_index];

			object IEnumerator.Current => Current;

			public bool MoveNext() => ++_index < _count;

			public void Reset() => _index = -1;

			public void Dispose()
			{
			}
		}
	}
}
