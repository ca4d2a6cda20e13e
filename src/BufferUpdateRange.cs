/*
 * Immutable span of elements, flagged as needing an update or not.
 */
namespace FenrefenEngine;

public readonly struct BufferUpdateRange(bool needsUpdate, int index, int count)
{
	public readonly bool needsUpdate = needsUpdate;

	public readonly int index = index;

	public readonly int count = count;

	/// <summary>
	/// Exclusive end: index 4 with count 3 gives 7.
	/// </summary>
	public readonly int endIndex = index + count;
}
