// Replacement for Elements.Core's IEncodable (shipped in the Elements.Data library): a value that codes itself.
using System.IO;

namespace Elements.Core
{
	/// <summary>
	/// A value type that writes and reads itself, in binary (for sync) and as a data tree node (for
	/// saving); Coder and LoadSaveHelper use these for it.
	/// </summary>
	public interface IEncodable
	{
		void Encode(BinaryWriter writer);

		void Decode(BinaryReader reader);

		DataTreeNode Save();

		void Load(DataTreeNode node);
	}
}
