using System;

namespace FenrefenEngine;

public static class SharedMemoryBlockLeaseHelper
{
	/// <summary>
	/// The items of the block; none when there is no block (a claim of zero items gives none).
	/// </summary>
	public static Span<T> AccessData<T>(this SharedMemoryBlockLease<T> lease) where T : unmanaged
	{
		return lease == null ? Span<T>.Empty : lease.Data;
	}
}
