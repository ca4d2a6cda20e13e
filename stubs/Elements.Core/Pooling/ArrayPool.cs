// Replacement for Elements.Core: ArrayPool, arrays kept for reuse in a few size classes.
using System;
using System.Collections.Concurrent;

namespace Elements.Core
{
	public class ArrayPool<T>
	{
		private readonly int[] sizes;

		private readonly ConcurrentBag<T[]>[] pools;

		/// <summary>
		/// Pools arrays of the given sizes (ascending); larger requests get arrays of their own.
		/// </summary>
		public ArrayPool(int[] sizes)
		{
			this.sizes = sizes;
			pools = new ConcurrentBag<T[]>[sizes.Length];
			for (int i = 0; i < pools.Length; i++)
			{
				pools[i] = new ConcurrentBag<T[]>();
			}
		}

		/// <summary>
		/// An array of at least the size: that of the smallest size class it fits in.
		/// </summary>
		public T[] GetArray(int size)
		{
			int index = Array.FindIndex(sizes, (int s) => s >= size);
			if (index < 0)
			{
				return new T[size];
			}
			return pools[index].TryTake(out T[] array) ? array : new T[sizes[index]];
		}

		/// <summary>
		/// Takes the array back when its size is one of the classes.
		/// </summary>
		public void ReturnArray(T[] array)
		{
			int index = Array.IndexOf(sizes, array.Length);
			if (index >= 0)
			{
				pools[index].Add(array);
			}
		}
	}
}
