/*
 * Stores one synced delegate of type T and exposes it untyped via IDelegateTag, casting assigned
 * values back to T.
 */
using System;

namespace FenrefenEngine;

[Category("Data")]
public class DelegateTag<T> : Component, IDelegateTag where T : Delegate
{
	public readonly SyncDelegate<T> Delegate;

	public Type DelegateType => typeof(T);

	object IDelegateTag.Delegate
	{
		get
		{
			return Delegate.Target;
		}
		set
		{
			Delegate.Target = (T)value;
		}
	}
}
