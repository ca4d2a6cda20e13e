// Replacement for Elements.Core's DataTreeDictionary (shipped in the Elements.Data library): a keyed node of the saved data tree.
using System;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Child nodes by name. Keys keep the order they were added in, which is the order they are
	/// written in.
	/// </summary>
	public class DataTreeDictionary : DataTreeNode
	{
		private readonly Dictionary<string, DataTreeNode> _children = new Dictionary<string, DataTreeNode>();

		private readonly List<string> _order = new List<string>();

		/// <summary>
		/// The children in the order they were added.
		/// </summary>
		public IEnumerable<KeyValuePair<string, DataTreeNode>> Children
		{
			get
			{
				foreach (string key in _order)
				{
					yield return new KeyValuePair<string, DataTreeNode>(key, _children[key]);
				}
			}
		}

		public int Count => _children.Count;

		/// <summary>
		/// Throws KeyNotFoundException for a missing key.
		/// </summary>
		public DataTreeNode this[string key] => _children[key];

		/// <summary>
		/// Throws if the key is already present.
		/// </summary>
		public void Add<N>(string key, N node) where N : DataTreeNode
		{
			_children.Add(key, node);
			_order.Add(key);
		}

		public void Add(string key, string value) => Add(key, new DataTreeValue(value));
		public void Add(string key, bool value) => Add(key, new DataTreeValue(value));
		public void Add(string key, int value) => Add(key, new DataTreeValue(value));
		public void Add(string key, uint value) => Add(key, new DataTreeValue(value));
		public void Add(string key, long value) => Add(key, new DataTreeValue(value));
		public void Add(string key, ulong value) => Add(key, new DataTreeValue(value));
		public void Add(string key, float value) => Add(key, new DataTreeValue(value));
		public void Add(string key, double value) => Add(key, new DataTreeValue(value));
		public void Add(string key, Uri value) => Add(key, new DataTreeValue(value));
		public void Add(string key, byte[] value) => Add(key, new DataTreeValue(value));

		public bool ContainsKey(string key) => _children.ContainsKey(key);

		public bool Remove(string key)
		{
			if (!_children.Remove(key))
			{
				return false;
			}
			_order.Remove(key);
			return true;
		}

		/// <summary>
		/// The child under the key, or null when there is none.
		/// </summary>
		public DataTreeNode TryGetNode(string key)
		{
			_children.TryGetValue(key, out DataTreeNode node);
			return node;
		}

		public DataTreeDictionary TryGetDictionary(string key) => TryGetNode(key) as DataTreeDictionary;

		public DataTreeList TryGetList(string key) => TryGetNode(key) as DataTreeList;

		public DataTreeValue TryGetValue(string key) => TryGetNode(key) as DataTreeValue;

		/// <summary>
		/// Throws when the key is missing or its node is not a value.
		/// </summary>
		public T ExtractOrThrow<T>(string key)
		{
			if (TryGetNode(key) is not DataTreeValue value)
			{
				throw new KeyNotFoundException("No value under key: " + key);
			}
			return value.Extract<T>();
		}

		/// <summary>
		/// The default when the key is missing or its node is not a value.
		/// </summary>
		public T ExtractOrDefault<T>(string key, T defaultValue = default)
		{
			if (TryGetNode(key) is not DataTreeValue value)
			{
				return defaultValue;
			}
			return value.Extract<T>();
		}

		public override DataTreeNode Clone()
		{
			DataTreeDictionary dictionary = new DataTreeDictionary();
			foreach (KeyValuePair<string, DataTreeNode> child in Children)
			{
				dictionary.Add(child.Key, child.Value?.Clone());
			}
			return dictionary;
		}
	}
}
