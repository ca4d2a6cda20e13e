using System.Collections;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// A list of values, each held in its own field so it can be driven or referenced on its own.
/// Enumerates the values.
/// </summary>
public class SyncFieldList<T> : SyncElementList<Sync<T>>, IReadOnlyList<T>
{
	public new T this[int index]
	{
		get
		{
			return elements[index].Value;
		}
		set
		{
			elements[index].Value = value;
		}
	}

	public Sync<T> Add(T value)
	{
		Sync<T> field = Add();
		field.Value = value;
		return field;
	}

	/// <summary>
	/// Adds the value unless the list holds it already.
	/// </summary>
	public void AddUnique(T value)
	{
		if (!Contains(value))
		{
			Add(value);
		}
	}

	public void AddRange(IEnumerable<T> values)
	{
		foreach (T value in values)
		{
			Add(value);
		}
	}

	public bool Contains(T value)
	{
		return IndexOf(value) >= 0;
	}

	public int IndexOf(T value)
	{
		EqualityComparer<T> comparer = EqualityComparer<T>.Default;
		for (int i = 0; i < elements.Count; i++)
		{
			if (comparer.Equals(elements[i].Value, value))
			{
				return i;
			}
		}
		return -1;
	}

	public new IEnumerator<T> GetEnumerator()
	{
		foreach (Sync<T> field in elements)
		{
			yield return field.Value;
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
