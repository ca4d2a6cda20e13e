/*
 * Data-model delegate receiving a SyncDelegate whose T is a delegate type.
 */
using System;
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public delegate void SyncDelegateEvent<T>(SyncDelegate<T> reference) where T : Delegate;
}
