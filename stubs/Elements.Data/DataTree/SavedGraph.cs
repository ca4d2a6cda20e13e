// Replacement for Elements.Core's SavedGraph (shipped in the Elements.Data library): a saved object tree and its asset links.
using System;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// The root of a saved tree, with every value node that holds a Uri (the links to assets the
	/// tree depends on), found once when the graph is made.
	/// </summary>
	public class SavedGraph
	{
		public DataTreeDictionary Root { get; private set; }

		public List<DataTreeValue> URLNodes { get; } = new List<DataTreeValue>();

		public SavedGraph(DataTreeDictionary root)
		{
			Root = root;
			Collect(root);
		}

		private void Collect(DataTreeNode node)
		{
			switch (node)
			{
				case DataTreeValue value when value.Value is Uri:
					URLNodes.Add(value);
					break;
				case DataTreeList list:
					foreach (DataTreeNode child in list)
					{
						Collect(child);
					}
					break;
				case DataTreeDictionary dictionary:
					foreach (KeyValuePair<string, DataTreeNode> child in dictionary.Children)
					{
						Collect(child.Value);
					}
					break;
			}
		}
	}
}
