// Replacement for Elements.Core's DataTreeNode (shipped in the Elements.Data library): the base of the tree that saving writes and loading reads.
namespace Elements.Core
{
	/// <summary>
	/// One node of a saved data tree: a value, a list or a dictionary.
	/// </summary>
	public abstract class DataTreeNode
	{
		/// <summary>
		/// Deep copy of this node and everything below it.
		/// </summary>
		public abstract DataTreeNode Clone();
	}
}
