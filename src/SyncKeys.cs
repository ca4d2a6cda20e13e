using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base class for sync'ing generic keyframe animation in components. Not recommended to use directly
/// Use <see cref="T:FenrefenEngine.SyncCurve`1" /> or <see cref="T:FenrefenEngine.SyncLinear`1" />
/// </summary>
/// <typeparam name="T">Type of the animated value</typeparam>
/// <typeparam name="K">Type of the keyframe</typeparam>
public abstract class SyncKeys<T, K> : SyncArrayBase<K> where K : IEquatable<K>
{
	/// <summary>
	/// This caches the last index found, so that searches with rising times can resume from it
	/// instead of starting at zero.
	/// </summary>
	private int _searchIndex;

	/// <summary>
	/// Duration of the keyframe animation
	/// </summary>
	public float Duration
	{
		get
		{
			if (Count == 0)
			{
				return 0f;
			}
			return KeyTime(Count - 1);
		}
	}

	/// <summary>
	/// Accesses a specified keyframe
	/// </summary>
	/// <param name="index"></param>
	public K this[int index] => GetElement(index);

	/// <summary>
	/// Gets the key for specified time
	/// </summary>
	/// <param name="time"></param>
	/// <returns></returns>
	public K Keyframe(float time)
	{
		return this[KeyIndex(time)];
	}

	protected abstract T Interpolate(int index, float time);

	protected abstract float KeyTime(int index);

	/// <summary>
	/// Gets the keyframe index for the specified time
	/// </summary>
	/// <param name="time"></param>
	/// <returns></returns>
	public int KeyIndex(float time)
	{
		if (Count == 0)
		{
			return -1;
		}
		if (Count == 1 || time <= KeyTime(0))
		{
			return 0;
		}
		// This gives -1 for an empty list. Any other time is clamped to the first or the last key.
		if (time >= KeyTime(Count - 1))
		{
			return Count - 1;
		}
		int i = 0;
		// The cache is used only while it is still in range and its key is not after the time.
		// Otherwise the search restarts at zero, for example after a removal or a jump back in
		// time.
		if (_searchIndex < Count && KeyTime(_searchIndex) <= time)
		{
			i = _searchIndex;
		}
		// The loop stops at the first key later than the time, and the step back then picks the
		// last key at or before it. Keys at 0, 1 and 2 with time 1.5 give index 1.
		while (i < Count && !(KeyTime(i) > time))
		{
			i++;
		}
		if (i > 0)
		{
			i--;
		}
		_searchIndex = i;
		return i;
	}

	/// <summary>
	/// Samples the keyframe animation for specified time
	/// </summary>
	/// <param name="time"></param>
	/// <returns></returns>
	public T Sample(float time)
	{
		if (Count == 0)
		{
			return default(T);
		}
		if (Count == 1)
		{
			return Interpolate(0, time);
		}
		int index = KeyIndex(time);
		return Interpolate(index, time);
	}

	protected int InsertionPoint(float time)
	{
		if (Count == 0)
		{
			return 0;
		}
		int index = KeyIndex(time);
		// Only a time before the first key gives an index whose key is later, so the new key goes
		// in front. Otherwise it goes after every key at an equal time, which keeps insertions at
		// the same time in call order.
		if (KeyTime(index) > time)
		{
			return index;
		}
		return index + 1;
	}

	/// <summary>
	/// Removes a key at specified time
	/// </summary>
	/// <param name="time">Time where to search for the key</param>
	/// <returns>False if key wasn't found</returns>
	public bool RemoveKey(float time)
	{
		int index = KeyIndex(time);
		// Keys within 1e-6 of the time count as a match. An empty list gives no match, because the
		// index is -1.
		if (index >= 0 && MathX.Approximately(KeyTime(index), time, 1e-06f))
		{
			RemoveAt(index);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Removes all keys in a specified time range
	/// </summary>
	/// <param name="startTime"></param>
	/// <param name="endTime"></param>
	/// <returns></returns>
	public int RemoveKeyframes(float startTime, float endTime)
	{
		int startIndex = -1;
		for (int i = 0; i < Count; i++)
		{
			if (KeyTime(i) >= startTime)
			{
				startIndex = i;
				break;
			}
		}
		if (startIndex == -1)
		{
			return 0;
		}
		int count = 0;
		// The keys are in time order, so the range is contiguous, from the first key at or after
		// startTime up to the last key at or before endTime. Both bounds are inclusive.
		for (int j = startIndex; j < Count && KeyTime(j) <= endTime; j++)
		{
			count++;
		}
		if (count == 0)
		{
			return 0;
		}
		Remove(startIndex, count);
		return count;
	}
}
