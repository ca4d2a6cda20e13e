/*
 * Stores a Type in a synchronized field: saves write it through the save control's type encoding
 * and loads decode it back, while network updates go through the world's type table and received
 * values are set with sync off.
 */
using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A synchronized field holding a type; saved through the save's type table.
/// </summary>
public class SyncType : SyncField<Type>
{
	protected override DataTreeNode InternalSave(SaveControl control)
	{
		return control.SaveType(value);
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		InternalSetValue(control.DecodeType(node).type);
	}

	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		World.Types.EncodeType(writer, value, true);
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		InternalSetValue(World.Types.DecodeType(reader, true), sync: false);
	}
}
