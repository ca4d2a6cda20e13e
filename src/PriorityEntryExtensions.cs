using System.Collections.Generic;

namespace FenrefenEngine;

public static class PriorityEntryExtensions
{
	/// <summary>
	/// The entry of the list with the ID; without one, a new entry with the ID goes last.
	/// </summary>
	public static E EnsureEntry<E, T>(this SyncList<E> list, T id) where E : PriorityEntry<T>, new()
	{
		foreach (E entry in list)
		{
			if (EqualityComparer<T>.Default.Equals(entry.EntryID.Value, id))
			{
				return entry;
			}
		}
		E added = list.Add();
		added.EntryID.Value = id;
		added.MakeLast();
		return added;
	}
}
