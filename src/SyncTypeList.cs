using System;
using System.Collections;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// A synchronized list of types; each element is a <see cref="SyncType"/>, so the types save
/// through the save's type table.
/// </summary>
public class SyncTypeList : SyncElementList<SyncType>, IEnumerable<Type>
{
	public SyncType Add(Type type)
	{
		SyncType field = Add();
		field.Value = type;
		return field;
	}

	/// <summary>
	/// Adds the type unless the list holds it already.
	/// </summary>
	public void AddUnique(Type type)
	{
		if (!Contains(type))
		{
			Add(type);
		}
	}

	public bool Contains(Type type)
	{
		return IndexOf(type) >= 0;
	}

	/// <summary>
	/// The index of the first element holding the type, -1 when none does.
	/// </summary>
	public int IndexOf(Type type)
	{
		return elements.FindIndex(e => e.Value == type);
	}

	public new IEnumerator<Type> GetEnumerator()
	{
		foreach (SyncType field in elements)
		{
			yield return field.Value;
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
