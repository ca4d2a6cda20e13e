// Replacement for Elements.Core's array helpers: grow-or-reuse arrays (EnsureSize, EnsureExactSize),
// joining two arrays (Append).
using System;

namespace Elements.Core
{
	public static class ArrayExtensions
	{
		/// <summary>
		/// The array when it holds at least size elements, else a new one of that size (with the old
		/// elements copied over when keepOldElements).
		/// </summary>
		public static T[] EnsureSize<T>(this T[] array, int size, bool keepOldElements = true)
		{
			if (array != null && array.Length >= size)
			{
				return array;
			}
			T[] result = new T[size];
			if (keepOldElements && array != null)
			{
				Array.Copy(array, result, array.Length);
			}
			return result;
		}

		/// <summary>
		/// The array when it has exactly size elements (cleared first when clearReused), else a new
		/// one of that size, with as many old elements as fit copied over when keepData.
		/// </summary>
		public static T[] EnsureExactSize<T>(this T[] array, int size, bool keepData = true, bool clearReused = false)
		{
			if (array != null && array.Length == size)
			{
				if (clearReused)
				{
					Array.Clear(array, 0, array.Length);
				}
				return array;
			}
			T[] result = new T[size];
			if (keepData && array != null)
			{
				Array.Copy(array, result, Math.Min(array.Length, size));
			}
			return result;
		}
	
		/// <summary>
		/// A new array with the elements of both, those of the first first.
		/// </summary>
		public static T[] Append<T>(this T[] array, T[] other)
		{
			T[] result = new T[array.Length + other.Length];
			array.CopyTo(result, 0);
			other.CopyTo(result, array.Length);
			return result;
		}
}
}
