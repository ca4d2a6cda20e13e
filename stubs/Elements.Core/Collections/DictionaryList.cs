// Replacement for Elements.Core: DictionaryList, a dictionary of lists (several values per key).
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Keeps several values under each key, in the order they were added.
	/// </summary>
	public class DictionaryList<K, V> : IEnumerable<KeyValuePair<K, List<V>>>
	{
		private readonly Dictionary<K, List<V>> _lists = new Dictionary<K, List<V>>();

		/// <summary>The number of keys.</summary>
		public int Count => _lists.Count;

		public void Add(K key, V value)
		{
			if (!_lists.TryGetValue(key, out List<V> list))
			{
				list = new List<V>();
				_lists.Add(key, list);
			}
			list.Add(value);
		}

		/// <summary>The values under the key, or null when there are none.</summary>
		public List<V> TryGetList(K key) => _lists.TryGetValue(key, out List<V> list) ? list : null;

		public bool Remove(K key, V value)
		{
			if (!_lists.TryGetValue(key, out List<V> list) || !list.Remove(value))
			{
				return false;
			}
			if (list.Count == 0)
			{
				_lists.Remove(key);
			}
			return true;
		}

		public bool RemoveList(K key) => _lists.Remove(key);

		public void Clear() => _lists.Clear();

		public IEnumerator<KeyValuePair<K, List<V>>> GetEnumerator() => _lists.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
