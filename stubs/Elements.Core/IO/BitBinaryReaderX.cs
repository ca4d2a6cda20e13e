// Replacement for Elements.Core: BitBinaryReaderX, the reader the sync streams decode frames with.
namespace Elements.Core
{
	/// <summary>
	/// The reader of the sync and value streams (over a BitReaderStream); it reads like
	/// BinaryReaderX.
	/// </summary>
	public class BitBinaryReaderX : BinaryReaderX
	{
	}
}
