// Replacement for Elements.Core: RawList, a list over an array that callers may swap in.
using System;

namespace Elements.Core
{
	/// <summary>
	/// An array and a count of the elements in use. Callers may point Elements at an array of their
	/// own (and set Count) to wrap it without copying.
	/// </summary>
	public class RawList<T>
	{
		public T[] Elements = Array.Empty<T>();

		public int Count;

		public ref T this[int index] => ref Elements[index];

		public void Add(in T item)
		{
			if (Count == Elements.Length)
			{
				Array.Resize(ref Elements, Math.Max(8, Count * 2));
			}
			Elements[Count++] = item;
		}

		public void CopyTo(T[] destination, int index) => Array.Copy(Elements, 0, destination, index, Count);

		public void Clear()
		{
			Array.Clear(Elements, 0, Count);
			Count = 0;
		}
	}
}
