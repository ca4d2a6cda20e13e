using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A saved object (a slot hierarchy with its types and the assets it uses) as a data tree, with
/// the nodes in it that hold asset URLs, so they can be gathered or rewritten.
/// </summary>
public class SavedGraph
{
	public DataTreeDictionary Root { get; private set; }

	public SavedGraph(DataTreeDictionary root)
	{
		Root = root;
	}

	/// <summary>
	/// Every value node of the tree that holds an absolute URL.
	/// </summary>
	public IEnumerable<DataTreeValue> URLNodes
	{
		get
		{
			List<DataTreeValue> nodes = new List<DataTreeValue>();
			CollectURLNodes(Root, nodes);
			return nodes;
		}
	}

	private static void CollectURLNodes(DataTreeNode node, List<DataTreeValue> nodes)
	{
		switch (node)
		{
			case DataTreeDictionary dictionary:
				foreach (KeyValuePair<string, DataTreeNode> child in dictionary.Children)
				{
					CollectURLNodes(child.Value, nodes);
				}
				break;
			case DataTreeList list:
				foreach (DataTreeNode child in list)
				{
					CollectURLNodes(child, nodes);
				}
				break;
			case DataTreeValue value when IsURL(value.Value):
				nodes.Add(value);
				break;
		}
	}

	private static bool IsURL(object value)
	{
		if (value is Uri)
		{
			return true;
		}
		return value is string text && text.IndexOf(':') > 0 && text.IndexOf(' ') < 0 && Uri.TryCreate(text, UriKind.Absolute, out Uri uri) && uri.Scheme.Length > 1;
	}
}
