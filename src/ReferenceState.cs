/*
 * Enum stored in one byte with five reference states; Null is zero.
 */
using Elements.Data;

namespace FenrefenEngine
{
	public enum ReferenceState : byte
	{
		Null,
		Available,
		Invalid,
		Removed,
		Waiting
	}
}
