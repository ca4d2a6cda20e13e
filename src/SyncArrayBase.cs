using System;
using System.Collections.Generic;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A synchronized array of plain values, stored inline (not as separate sync members). Subclasses
/// say how one element is encoded and saved.
/// </summary>
public abstract class SyncArrayBase<T> : ConflictingSyncElement, ISyncArray, IEnumerable<T> where T : IEquatable<T>
{
	protected readonly List<T> elements = new List<T>();

	public int Count => elements.Count;

	public T this[int index]
	{
		get
		{
			return elements[index];
		}
		set
		{
			if (IsDriven && !ActiveLink.IsModificationAllowed)
			{
				return;
			}
			if (EqualityComparer<T>.Default.Equals(elements[index], value))
			{
				return;
			}
			Modify(() => elements[index] = value);
		}
	}

	protected abstract void EncodeElement(T element, BinaryWriter writer);

	protected abstract T DecodeElement(BinaryReader reader);

	protected abstract DataTreeNode SaveElement(T element, SaveControl saveControl);

	protected abstract T LoadElement(DataTreeNode node, LoadControl loadControl);

	public T GetElement(int index)
	{
		return elements[index];
	}

	object ISyncArray.GetElement(int index)
	{
		return elements[index];
	}

	/// <summary>
	/// Replaces the element at the index; the same as the indexer's setter.
	/// </summary>
	public void SetElement(int index, T element)
	{
		this[index] = element;
	}

	public int IndexOf(T element)
	{
		return elements.IndexOf(element);
	}

	private void Modify(Action change)
	{
		if (IsDriven && !ActiveLink.IsModificationAllowed)
		{
			return;
		}
		BeginModification();
		try
		{
			change();
			if (!IsDriven)
			{
				InvalidateSyncElement();
			}
		}
		finally
		{
			EndModification();
		}
		SyncElementChanged();
	}

	/// <summary>
	/// Replaces the elements with the values, in one change.
	/// </summary>
	public void SetFrom(IEnumerable<T> values)
	{
		List<T> list = new List<T>(values);
		Modify(delegate
		{
			elements.Clear();
			elements.AddRange(list);
		});
	}

	public List<T>.Enumerator GetEnumerator()
	{
		return elements.GetEnumerator();
	}

	IEnumerator<T> IEnumerable<T>.GetEnumerator()
	{
		return elements.GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return elements.GetEnumerator();
	}

	public void Append(T element)
	{
		Modify(() => elements.Add(element));
	}

	protected void InternalInsert(T element, int index)
	{
		Modify(() => elements.Insert(index, element));
	}

	public void RemoveAt(int index)
	{
		Remove(index, 1);
	}

	public void Remove(int index, int count)
	{
		Modify(() => elements.RemoveRange(index, count));
	}

	public void Clear()
	{
		if (elements.Count > 0)
		{
			Modify(elements.Clear);
		}
	}

	/// <summary>
	/// Appends default values or cuts the end until the array has exactly the count.
	/// </summary>
	public void EnsureExactCount(int count)
	{
		if (elements.Count == count)
		{
			return;
		}
		Modify(delegate
		{
			if (elements.Count > count)
			{
				elements.RemoveRange(count, elements.Count - count);
			}
			while (elements.Count < count)
			{
				elements.Add(default(T));
			}
		});
	}

	protected override DataTreeNode InternalSave(SaveControl control)
	{
		DataTreeList list = new DataTreeList();
		foreach (T element in elements)
		{
			list.Add(SaveElement(element, control));
		}
		return list;
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		List<T> loaded = new List<T>();
		foreach (DataTreeNode child in ((DataTreeList)node).Children)
		{
			loaded.Add(LoadElement(child, control));
		}
		Modify(delegate
		{
			elements.Clear();
			elements.AddRange(loaded);
		});
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		SyncArrayBase<T> array = (SyncArrayBase<T>)source;
		Modify(delegate
		{
			elements.Clear();
			elements.AddRange(array.elements);
		});
	}

	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		writer.Write7BitEncoded((ulong)elements.Count);
		foreach (T element in elements)
		{
			EncodeElement(element, writer);
		}
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		int count = (int)reader.Read7BitEncoded();
		List<T> decoded = new List<T>(count);
		for (int i = 0; i < count; i++)
		{
			decoded.Add(DecodeElement(reader));
		}
		elements.Clear();
		elements.AddRange(decoded);
		SyncElementChanged();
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
