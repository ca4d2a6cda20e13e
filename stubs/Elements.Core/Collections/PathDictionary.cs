// Replacement for Elements.Core's PathDictionary: values keyed by a path (a sequence of keys).
using System.Collections.Generic;
using System.Linq;

namespace Elements.Core
{
	/// <summary>
	/// Maps paths to values; two paths are the same key when their elements match in order.
	/// </summary>
	public class PathDictionary<K, V>
	{
		private sealed class PathComparer : IEqualityComparer<K[]>
		{
			public bool Equals(K[] a, K[] b) => a.SequenceEqual(b);

			public int GetHashCode(K[] path)
			{
				int hash = 17;
				foreach (K key in path)
				{
					hash = hash * 31 + (key?.GetHashCode() ?? 0);
				}
				return hash;
			}
		}

		private readonly Dictionary<K[], V> _values = new Dictionary<K[], V>(new PathComparer());

		public int Count => _values.Count;

		public bool TryAdd(IEnumerable<K> path, V value) => _values.TryAdd(path.ToArray(), value);

		public bool TryGetValue(IEnumerable<K> path, out V value) => _values.TryGetValue(path.ToArray(), out value);

		public bool Remove(IEnumerable<K> path) => _values.Remove(path.ToArray());

		public void Clear() => _values.Clear();
	}
}
