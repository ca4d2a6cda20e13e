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

		public static DataTreeValue Save(this float value) => new DataTreeValue(value);

		/// <summary>
		/// A value as a node: primitives, strings, Uris and enums become a DataTreeValue, structs a
		/// DataTreeList of their fields in declaration order.
		/// </summary>
		public static DataTreeNode SaveValue<T>(T value) => DataTreeStructs.ToNode(value);

		/// <summary>
		/// Reads back what SaveValue wrote; throws InvalidCastException when the node doesn't fit T.
		/// </summary>
		public static T LoadValue<T>(DataTreeNode node) => (T)DataTreeStructs.FromNode(node, typeof(T));
	}
}
