using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A synchronized array of values that the value coder encodes and saves.
/// </summary>
public class SyncArray<T> : SyncArrayBase<T> where T : System.IEquatable<T>
{
	protected override void EncodeElement(T element, BinaryWriter writer)
	{
		Coder<T>.Encode(element, writer);
	}

	protected override T DecodeElement(BinaryReader reader)
	{
		return Coder<T>.Decode(reader);
	}

	protected override DataTreeNode SaveElement(T element, SaveControl saveControl)
	{
		return LoadSaveHelper.SaveValue(element);
	}

	protected override T LoadElement(DataTreeNode node, LoadControl loadControl)
	{
		return LoadSaveHelper.LoadValue<T>(node);
	}
}
