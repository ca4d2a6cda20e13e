using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// An array a component computes on each peer for others to read: it is not saved, and an array
/// arriving from the session is read and dropped, since every peer has its own.
/// </summary>
public class RawArray<T> : SyncArray<T> where T : System.IEquatable<T>
{
	public override bool IsPersistent => false;

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		int count = (int)reader.Read7BitEncoded();
		for (int i = 0; i < count; i++)
			DecodeElement(reader);
	}

	protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		InternalDecodeFull(reader, inboundMessage);
	}
}
