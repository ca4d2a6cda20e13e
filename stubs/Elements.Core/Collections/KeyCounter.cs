// Replacement for Elements.Core: KeyCounter, a count kept per key.
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Counts per key; a key whose count falls to zero is dropped.
	/// </summary>
	public class KeyCounter<T> : IEnumerable<KeyValuePair<T, int>>
	{
		private readonly Dictionary<T, int> _counts = new Dictionary<T, int>();

		/// <summary>The number of keys with a count.</summary>
		public int KeyCount => _counts.Count;

		/// <summary>The key's count; zero for a key never counted.</summary>
		public int this[T key] => _counts.TryGetValue(key, out int count) ? count : 0;

		/// <summary>Adds the amount to the key's count and returns the new count.</summary>
		public int Add(T key, int amount)
		{
			_counts.TryGetValue(key, out int count);
			count += amount;
			if (count == 0)
			{
				_counts.Remove(key);
			}
			else
			{
				_counts[key] = count;
			}
			return count;
		}

		public int Increment(T key) => Add(key, 1);

		public int Decrement(T key) => Add(key, -1);

		/// <summary>The key with the highest count (the first found on a tie), or default when empty.</summary>
		public T FindItemWithHighestCount()
		{
			T best = default;
			int bestCount = int.MinValue;
			foreach (KeyValuePair<T, int> pair in _counts)
			{
				if (pair.Value > bestCount)
				{
					best = pair.Key;
					bestCount = pair.Value;
				}
			}
			return best;
		}

		public void Clear() => _counts.Clear();

		public IEnumerator<KeyValuePair<T, int>> GetEnumerator() => _counts.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
