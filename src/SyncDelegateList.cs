using System;
using System.Collections;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// A list of delegates to sync methods, each held in its own SyncDelegate. Enumerates the
/// delegates.
/// </summary>
public class SyncDelegateList<T> : SyncElementList<SyncDelegate<T>>, IEnumerable<T> where T : class, Delegate
{
	public new IEnumerator<T> GetEnumerator()
	{
		foreach (SyncDelegate<T> element in elements)
		{
			yield return element.Target;
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
