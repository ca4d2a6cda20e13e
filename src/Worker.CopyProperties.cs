using System;

namespace FenrefenEngine;

public abstract partial class Worker
{
	/// <summary>
	/// Copies as <see cref="CopyProperties(Worker)"/> does, the non-public members (the worker's
	/// own drives and internals) only when includePrivate, and only the members here the filter
	/// accepts (all when it is null).
	/// </summary>
	public void CopyProperties(Worker source, bool includePrivate, Predicate<ISyncMember> filter)
	{
		CopyValues(source, delegate(ISyncMember from, ISyncMember to)
		{
			if ((includePrivate || GetSyncMemberFieldInfo(GetSyncMemberName(to)).IsPublic) && (filter == null || filter(to)))
			{
				to.CopyValues(from);
			}
		}, allowTypeMismatch: true);
	}
}
