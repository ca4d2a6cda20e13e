// Replacement for Elements.Core's LoadSaveHelper (shipped in the Elements.Data library): reads primitive values out of data tree nodes.
namespace Elements.Core
{
	/// <summary>
	/// Reads a primitive from a node that must be a DataTreeValue; any other node throws
	/// InvalidCastException.
	/// </summary>
	public static class LoadSaveHelper
	{
		public static int LoadInt(this DataTreeNode node) => ((DataTreeValue)node).Extract<int>();

		public static float LoadFloat(this DataTreeNode node) => ((DataTreeValue)node).Extract<float>();

		public static string LoadString(this DataTreeNode node) => ((DataTreeValue)node).Extract<string>();
	}
}
