// Replacement for Elements.Core: DictionaryHashSet, a dictionary of sets (several values per key).
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Keeps a set of values under each key; a key goes away with its last value.
	/// </summary>
	public class DictionaryHashSet<K, V> : IEnumerable<KeyValuePair<K, HashSet<V>>>
	{
		private readonly Dictionary<K, HashSet<V>> _sets = new Dictionary<K, HashSet<V>>();

		public int Count => _sets.Count;

		/// <summary>Adds the value under the key; false when it was there already.</summary>
		public bool Add(K key, V value)
		{
			if (!_sets.TryGetValue(key, out HashSet<V> set))
			{
				set = new HashSet<V>();
				_sets.Add(key, set);
			}
			return set.Add(value);
		}

		public bool Remove(K key, V value)
		{
			if (!_sets.TryGetValue(key, out HashSet<V> set) || !set.Remove(value))
			{
				return false;
			}
			if (set.Count == 0)
			{
				_sets.Remove(key);
			}
			return true;
		}

		/// <summary>The values under the key, or null when there are none.</summary>
		public HashSet<V> TryGetSet(K key) => _sets.TryGetValue(key, out HashSet<V> set) ? set : null;

		public IEnumerator<KeyValuePair<K, HashSet<V>>> GetEnumerator() => _sets.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
