// Replacement for Elements.Core: BitBinaryWriterX, the writer the sync streams encode frames with.
namespace Elements.Core
{
	/// <summary>
	/// The writer of the sync and value streams (over a BitWriterStream); it writes like
	/// BinaryWriterX.
	/// </summary>
	public class BitBinaryWriterX : BinaryWriterX
	{
	}
}
