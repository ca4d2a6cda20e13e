// Replacement for Elements.Core: RawValueList, a list whose backing array is open to the caller.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// A growable list of values whose backing array (Elements) can be read and written directly;
	/// only the first Count elements are in use.
	/// </summary>
	public class RawValueList<T> : IEnumerable<T>
	{
		public T[] Elements = Array.Empty<T>();

		public int Count;

		/// <summary>The number of elements in use (Count), so the list takes ^n indices.</summary>
		public int Length => Count;

		/// <summary>The length of the backing array; setting it keeps the elements in use.</summary>
		public int Capacity
		{
			get => Elements.Length;
			set
			{
				if (value < Count)
				{
					throw new ArgumentOutOfRangeException(nameof(value), "Capacity below Count");
				}
				Array.Resize(ref Elements, value);
			}
		}

		public ref T this[int index] => ref Elements[index];

		public void Add(in T item)
		{
			if (Count == Elements.Length)
			{
				Capacity = Math.Max(8, Count * 2);
			}
			Elements[Count++] = item;
		}

		public void AddRange(RawValueList<T> other)
		{
			if (Count + other.Count > Elements.Length)
			{
				Capacity = Math.Max(Count + other.Count, Count * 2);
			}
			Array.Copy(other.Elements, 0, Elements, Count, other.Count);
			Count += other.Count;
		}

		public int FindIndex(Predicate<T> match) => Array.FindIndex(Elements, 0, Count, match);

		public void Clear()
		{
			Array.Clear(Elements, 0, Count);
			Count = 0;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
			{
				yield return Elements[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
