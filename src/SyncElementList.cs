using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// An ordered list of sync members that the list creates and owns. Each element is initialized
/// with the list as its parent; a change inside an element is a change of the list.
/// </summary>
public abstract class SyncElementList<T> : CollaborativeSyncElement, ISyncList where T : class, ISyncMember, new()
{
	protected readonly List<T> elements = new List<T>();

	public int Count => elements.Count;

	public T this[int index] => elements[index];

	public Type ElementType => typeof(T);

	public IEnumerable<T> Elements => elements;

	IEnumerable ISyncList.Elements => elements;

	public override IEnumerable<ILinkable> LinkableChildren => elements;

	public event SyncListElementsEvent<T> ElementsAdded;

	public event SyncListElementsEvent<T> ElementsRemoving;

	public event SyncListElementsEvent<T> ElementsRemoved;

	public event SyncListEvent<T> ListCleared;

	private event SyncListElementsEvent untypedElementsAdded;

	private event SyncListElementsEvent untypedElementsRemoving;

	private event SyncListElementsEvent untypedElementsRemoved;

	private event SyncListEvent untypedListCleared;

	event SyncListElementsEvent ISyncList.ElementsAdded
	{
		add { untypedElementsAdded += value; }
		remove { untypedElementsAdded -= value; }
	}

	event SyncListElementsEvent ISyncList.ElementsRemoving
	{
		add { untypedElementsRemoving += value; }
		remove { untypedElementsRemoving -= value; }
	}

	event SyncListElementsEvent ISyncList.ElementsRemoved
	{
		add { untypedElementsRemoved += value; }
		remove { untypedElementsRemoved -= value; }
	}

	event SyncListEvent ISyncList.ListCleared
	{
		add { untypedListCleared += value; }
		remove { untypedListCleared -= value; }
	}

	public List<T>.Enumerator GetEnumerator()
	{
		return elements.GetEnumerator();
	}

	public T GetElement(int index)
	{
		return elements[index];
	}

	ISyncMember ISyncList.GetElement(int index)
	{
		return elements[index];
	}

	public int IndexOfElement(T element)
	{
		return elements.IndexOf(element);
	}

	int ISyncList.IndexOfElement(ISyncMember element)
	{
		return element is T typed ? elements.IndexOf(typed) : -1;
	}

	public int FindIndex(Predicate<T> match)
	{
		return elements.FindIndex(match);
	}

	public T Add()
	{
		return Insert(elements.Count);
	}

	/// <summary>
	/// Creates a new element at the index. Elements added while the list is still in its init phase
	/// leave theirs with the list.
	/// </summary>
	public T Insert(int index)
	{
		T element = new T();
		BeginModification();
		try
		{
			element.Initialize(World, this);
			if (!IsInInitPhase)
			{
				element.EndInitPhase();
			}
			elements.Insert(index, element);
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		ElementsAdded?.Invoke(this, index, 1);
		untypedElementsAdded?.Invoke(this, index, 1);
		SyncElementChanged();
		return element;
	}

	ISyncMember ISyncList.AddElement()
	{
		return Add();
	}

	ISyncMember ISyncList.InsertElement(int index)
	{
		return Insert(index);
	}

	void ISyncList.RemoveElement(int index)
	{
		RemoveAt(index);
	}

	public void RemoveAt(int index)
	{
		RemoveRange(index, 1);
	}

	public bool Remove(T element)
	{
		int index = elements.IndexOf(element);
		if (index < 0)
		{
			return false;
		}
		RemoveAt(index);
		return true;
	}

	public int RemoveAll(Predicate<T> match)
	{
		int removed = 0;
		for (int i = elements.Count - 1; i >= 0; i--)
		{
			if (match(elements[i]))
			{
				RemoveAt(i);
				removed++;
			}
		}
		return removed;
	}

	/// <summary>
	/// Removing listeners see the elements still in the list; the removed ones are disposed.
	/// </summary>
	public void RemoveRange(int index, int count)
	{
		if (count <= 0)
		{
			return;
		}
		ElementsRemoving?.Invoke(this, index, count);
		untypedElementsRemoving?.Invoke(this, index, count);
		List<T> removed = elements.GetRange(index, count);
		BeginModification();
		try
		{
			elements.RemoveRange(index, count);
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		foreach (T element in removed)
		{
			element.Dispose();
		}
		ElementsRemoved?.Invoke(this, index, count);
		untypedElementsRemoved?.Invoke(this, index, count);
		SyncElementChanged();
	}

	public void Clear()
	{
		if (elements.Count == 0)
		{
			return;
		}
		RemoveRange(0, elements.Count);
		ListCleared?.Invoke(this);
		untypedListCleared?.Invoke(this);
	}

	/// <summary>
	/// Moves an element without recreating it.
	/// </summary>
	/// <summary>
	/// Adds new elements or removes the last ones until the list has exactly the count.
	/// </summary>
	public void EnsureExactCount(int count)
	{
		if (elements.Count > count)
		{
			RemoveRange(count, elements.Count - count);
		}
		while (elements.Count < count)
		{
			Add();
		}
	}

	/// <summary>
	/// Adds new elements until the list has at least the count.
	/// </summary>
	public void EnsureMinimumCount(int count)
	{
		while (elements.Count < count)
		{
			Add();
		}
	}

	public T MoveToIndex(int oldIndex, int newIndex)
	{
		T element = elements[oldIndex];
		BeginModification();
		try
		{
			elements.RemoveAt(oldIndex);
			elements.Insert(newIndex, element);
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		SyncElementChanged();
		return element;
	}

	ISyncMember ISyncList.MoveElementToIndex(int oldIndex, int newIndex)
	{
		return MoveToIndex(oldIndex, newIndex);
	}

	public override void EndInitPhase()
	{
		base.EndInitPhase();
		foreach (T element in elements)
		{
			if (element.IsInInitPhase)
			{
				element.EndInitPhase();
			}
		}
	}

	public override string GetSyncMemberName(ISyncMember member)
	{
		int index = member is T typed ? elements.IndexOf(typed) : -1;
		return index < 0 ? null : $"{Name}[{index}]";
	}

	protected override DataTreeNode InternalSave(SaveControl control)
	{
		DataTreeList list = new DataTreeList();
		foreach (T element in elements)
		{
			list.Add(element.Save(control));
		}
		return list;
	}

	/// <summary>
	/// Replaces the contents with new elements loaded from the saved list.
	/// </summary>
	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		Clear();
		foreach (DataTreeNode child in ((DataTreeList)node).Children)
		{
			Add().Load(child, control);
		}
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		Clear();
		foreach (T element in ((SyncElementList<T>)source).elements)
		{
			copy(element, Add());
		}
	}

	/// <summary>
	/// The element RefIDs in order; the elements carry their own data.
	/// </summary>
	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		writer.Write7BitEncoded((ulong)elements.Count);
		foreach (T element in elements)
		{
			writer.Write7BitEncoded((ulong)element.ReferenceID);
		}
	}

	/// <summary>
	/// Rebuilds the order from the RefIDs: known elements are kept, unknown ones are created under
	/// their RefIDs, and elements no longer named are removed.
	/// </summary>
	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		int count = (int)reader.Read7BitEncoded();
		List<T> order = new List<T>(count);
		for (int i = 0; i < count; i++)
		{
			RefID id = (RefID)reader.Read7BitEncoded();
			T element = elements.Find((T e) => e.ReferenceID == id);
			if (element == null)
			{
				element = new T();
				World.ReferenceController.AllocationBlockBegin(in id);
				element.Initialize(World, this);
				element.EndInitPhase();
				World.ReferenceController.AllocationBlockEnd();
			}
			order.Add(element);
		}
		foreach (T element in elements)
		{
			if (!order.Contains(element))
			{
				element.Dispose();
			}
		}
		elements.Clear();
		elements.AddRange(order);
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

	public override void Dispose()
	{
		foreach (T element in elements)
		{
			element.Dispose();
		}
		elements.Clear();
		base.Dispose();
	}
}
