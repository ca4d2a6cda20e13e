// Replacement for Elements.Core's DataTreeList (shipped in the Elements.Data library): an ordered list node of the saved data tree.
using System.Collections;
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// An ordered list of child nodes.
	/// </summary>
	public class DataTreeList : DataTreeNode, IEnumerable<DataTreeNode>
	{
		public List<DataTreeNode> Children { get; } = new List<DataTreeNode>();

		public int Count => Children.Count;

		public DataTreeNode this[int index] => Children[index];

		public DataTreeList()
		{
		}

		public DataTreeList(IEnumerable<DataTreeNode> children)
		{
			Children.AddRange(children);
		}

		public void Add(DataTreeNode node)
		{
			Children.Add(node);
		}

		public override DataTreeNode Clone()
		{
			DataTreeList list = new DataTreeList();
			foreach (DataTreeNode child in Children)
			{
				list.Add(child?.Clone());
			}
			return list;
		}

		public IEnumerator<DataTreeNode> GetEnumerator() => Children.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => Children.GetEnumerator();
	}
}
