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
		/// Adds a node, or a value turned into one: primitives become a DataTreeValue, structs a
		/// DataTreeList of their fields. Throws if the key is already present.
		/// </summary>
		public void Add<T>(string key, T value)
		{
			_children.Add(key, DataTreeStructs.ToNode(value));
			_order.Add(key);
		}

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
		/// Throws when the key is missing or its node can't be read as T.
		/// </summary>
		public T ExtractOrThrow<T>(string key)
		{
			if (!_children.TryGetValue(key, out DataTreeNode node))
			{
				throw new KeyNotFoundException("No value under key: " + key);
			}
			return (T)DataTreeStructs.FromNode(node, typeof(T));
		}

		/// <summary>
		/// The default when the key is missing.
		/// </summary>
		public T ExtractOrDefault<T>(string key, T defaultValue = default)
		{
			if (!_children.TryGetValue(key, out DataTreeNode node))
			{
				return defaultValue;
			}
			return (T)DataTreeStructs.FromNode(node, typeof(T));
		}

		/// <summary>
		/// Leaves the value untouched and returns false when the key is missing.
		/// </summary>
		public bool TryExtract<T>(string key, ref T value)
		{
			if (!_children.TryGetValue(key, out DataTreeNode node))
			{
				return false;
			}
			value = (T)DataTreeStructs.FromNode(node, typeof(T));
			return true;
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
