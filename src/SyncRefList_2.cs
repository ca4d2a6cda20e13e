using System;
using System.Collections;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// A list of references, each held in its own reference element of type R. Reads as a list of the
/// targets.
/// </summary>
public class SyncRefList<T, R> : SyncElementList<R>, ISyncRefList<T> where T : class, IWorldElement where R : SyncRef<T>, new()
{
	public new T this[int index]
	{
		get
		{
			return elements[index].Target;
		}
		set
		{
			elements[index].Target = value;
		}
	}

	public bool IsReadOnly => false;

	public void Add(T target)
	{
		Add().Target = target;
	}

	public void AddRange(IEnumerable<T> targets)
	{
		foreach (T target in targets)
		{
			Add(target);
		}
	}

	/// <summary>
	/// Adds the targets the list doesn't have yet, each once.
	/// </summary>
	public void AddRangeUnique(IEnumerable<T> targets)
	{
		foreach (T target in targets)
		{
			if (!Contains(target))
			{
				Add(target);
			}
		}
	}

	/// <summary>
	/// Adds the target unless the list has it already.
	/// </summary>
	public void AddUnique(T target)
	{
		if (!Contains(target))
		{
			Add(target);
		}
	}

	public void Insert(int index, T target)
	{
		Insert(index).Target = target;
	}

	public bool Remove(T target)
	{
		int index = IndexOf(target);
		if (index < 0)
		{
			return false;
		}
		RemoveAt(index);
		return true;
	}

	public int RemoveAll(Predicate<T> match)
	{
		return RemoveAll((R r) => match(r.Target));
	}

	/// <summary>
	/// Removes every element that references the target; returns how many.
	/// </summary>
	public int RemoveAll(T target)
	{
		return RemoveAll((R r) => r.Target == target);
	}

	public bool Contains(T target)
	{
		return IndexOf(target) >= 0;
	}

	public int IndexOf(T target)
	{
		for (int i = 0; i < elements.Count; i++)
		{
			if (elements[i].Target == target)
			{
				return i;
			}
		}
		return -1;
	}

	public void CopyTo(T[] array, int arrayIndex)
	{
		for (int i = 0; i < elements.Count; i++)
		{
			array[arrayIndex + i] = elements[i].Target;
		}
	}

	public new IEnumerator<T> GetEnumerator()
	{
		foreach (R reference in elements)
		{
			yield return reference.Target;
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
