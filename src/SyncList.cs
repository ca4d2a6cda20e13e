using System.Collections;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// A list of sync objects or other members, enumerable as its elements.
/// </summary>
public class SyncList<T> : SyncElementList<T>, IReadOnlyList<T> where T : class, ISyncMember, new()
{
	public bool Contains(T element)
	{
		return elements.Contains(element);
	}

	IEnumerator<T> IEnumerable<T>.GetEnumerator()
	{
		return elements.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return elements.GetEnumerator();
	}
}
