using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A value a component computes on each peer for others to read (or drive from): writes are never
/// sent to the other users, and it is not saved. A value arriving from the session is read and
/// dropped, since every peer has its own.
/// </summary>
public class RawOutput<T> : SyncField<T>
{
	public override bool IsPersistent => false;

	protected override bool InternalSetValue(in T newValue, bool sync = true, bool change = true)
	{
		return base.InternalSetValue(in newValue, sync: false, change);
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		Coder<T>.Decode(reader);
	}
}
