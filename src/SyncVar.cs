using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Holds a raw data tree as it was saved, e.g. the data of a component whose type is missing, so
/// it can be written back unchanged.
/// </summary>
public class SyncVar : ConflictingSyncElement
{
	private DataTreeNode data;

	public DataTreeNode ToRawDataTreeNode()
	{
		return data;
	}

	public void FromRawDataTreeNode(DataTreeNode node)
	{
		BeginModification();
		try
		{
			data = node;
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		SyncElementChanged();
	}

	protected override DataTreeNode InternalSave(SaveControl control)
	{
		return data ?? new DataTreeValue((string)null);
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		FromRawDataTreeNode(node);
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		FromRawDataTreeNode(((SyncVar)source).data);
	}

	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		using MemoryStream stream = new MemoryStream();
		if (data != null)
		{
			DataTreeDictionary wrapper = new DataTreeDictionary();
			wrapper.Add("Data", data);
			wrapper.ToRawBSON(stream);
		}
		writer.Write7BitEncoded((ulong)stream.Length);
		writer.Write(stream.GetBuffer(), 0, (int)stream.Length);
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		int length = (int)reader.Read7BitEncoded();
		byte[] bytes = reader.ReadBytes(length);
		FromRawDataTreeNode(length == 0 ? null : DataTreeConverter.FromRawBSON(new MemoryStream(bytes))["Data"]);
	}

	protected override void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		InternalEncodeFull(writer, outboundMessage);
	}

	protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		InternalDecodeFull(reader, inboundMessage);
	}

	protected override void InternalClearDirty()
	{
	}
}
