using System;

namespace FenrefenEngine;

/// <summary>
/// Tracks which elements of a generated mesh's arrays changed since its last upload, so only that
/// range is uploaded again. A change of a tracked array (or of a value everything depends on)
/// invalidates all of it.
/// </summary>
public class RangeModificationTracker
{
	private int min = int.MaxValue;

	private int max = -1;

	/// <summary>
	/// The first element that changed; 0 when none did.
	/// </summary>
	public int MinInvalidIndex => max < 0 ? 0 : min;

	/// <summary>
	/// How many elements from the first changed one changed; 0 when none did.
	/// </summary>
	public int InvalidCount => max < 0 ? 0 : max - min + 1;

	public void TrackArray<T>(SyncArrayBase<T> array) where T : IEquatable<T>
	{
		array.Changed += _ => InvalidateWhole();
	}

	public void AddWholeInvalidator(IChangeable changeable)
	{
		changeable.Changed += _ => InvalidateWhole();
	}

	public void Invalidate(int index, int count)
	{
		min = Math.Min(min, index);
		max = Math.Max(max, index + count - 1);
	}

	public void InvalidateWhole()
	{
		Invalidate(0, int.MaxValue);
	}

	public void Reset()
	{
		min = int.MaxValue;
		max = -1;
	}

	/// <summary>
	/// The changed range within the first count elements, and the tracker starts over. An update
	/// is needed after any change, even one past the count (the array shrank).
	/// </summary>
	public BufferUpdateRange GetUpdateRangeAndReset(int count)
	{
		bool changed = max >= 0;
		int start = Math.Min(MinInvalidIndex, count);
		int length = Math.Max(0, Math.Min(count - start, InvalidCount));
		Reset();
		return new BufferUpdateRange(changed, start, length);
	}
}
