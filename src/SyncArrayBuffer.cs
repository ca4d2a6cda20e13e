using System;

namespace FenrefenEngine;

/// <summary>
/// A copy of a sync array's elements at one moment, so they can be read away from the world's
/// update (e.g. while a mesh is built) while the array changes. A default buffer is empty.
/// </summary>
public readonly struct SyncArrayBuffer<T>
{
	private readonly T[] data;

	public readonly int count;

	public SyncArrayBuffer(T[] data, int count)
	{
		this.data = data;
		this.count = count;
	}

	public Span<T> Span => data == null ? Span<T>.Empty : data.AsSpan(0, count);

	/// <summary>
	/// The array itself (it may be longer than count), for readers that mustn't change it.
	/// </summary>
	public T[] ReadOnlyArray => data;

	public T this[int index] => index >= 0 && index < count ? data[index] : throw new ArgumentOutOfRangeException(nameof(index));

	/// <summary>
	/// The element at the index, or the default when the buffer has none there.
	/// </summary>
	public T GetElement(int index, T defaultValue)
	{
		return index >= 0 && index < count ? data[index] : defaultValue;
	}
}
