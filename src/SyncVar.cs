using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A member of any sync type, chosen when it is set: a value (<see cref="SetValue{T}"/>), or a
/// list or dictionary it is read as. It saves its element with the element's type; data whose type
/// isn't known here (e.g. the data of a component whose type is missing) is kept raw, so it can be
/// written back unchanged.
/// </summary>
public class SyncVar : ConflictingSyncElement
{
	private DataTreeNode data;

	private ISyncMember element;

	/// <summary>
	/// The member the variable holds, if any.
	/// </summary>
	public ISyncMember Element => element;

	public Type ElementType => element?.GetType();

	/// <summary>
	/// Holds the value in a field of its type (a new one when it held something else).
	/// </summary>
	public void SetValue<T>(T value)
	{
		EnsureElement<Sync<T>>().Value = value;
	}

	/// <summary>
	/// The value, when the variable holds a field whose value is a T.
	/// </summary>
	public bool TryGetValue<T>(out T value)
	{
		if (element is IField field && field.BoxedValue is T typed)
		{
			value = typed;
			return true;
		}
		value = default(T);
		return false;
	}

	public IField<T> AsField<T>()
	{
		return element as IField<T>;
	}

	public SyncDictionary<K, V> AsDictionary<K, V>() where V : class, ISyncMember, new()
	{
		return element as SyncDictionary<K, V>;
	}

	/// <summary>
	/// The element of type E, made (in place of what the variable held) when it holds none.
	/// </summary>
	public E EnsureElement<E>() where E : class, ISyncMember, new()
	{
		if (element is E existing)
		{
			return existing;
		}
		E created = new E();
		SetElement(created);
		return created;
	}

	private void SetElement(ISyncMember newElement)
	{
		BeginModification();
		try
		{
			if (element != null)
			{
				element.Dispose();
			}
			element = newElement;
			data = null;
			if (newElement != null)
			{
				newElement.Initialize(World, this);
				if (!IsInInitPhase)
				{
					newElement.EndInitPhase();
				}
			}
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		SyncElementChanged();
	}

	public override void EndInitPhase()
	{
		base.EndInitPhase();
		element?.EndInitPhase();
	}

	public override string GetSyncMemberName(ISyncMember member)
	{
		return member == element ? "Element" : null;
	}

	/// <summary>
	/// The data the variable keeps raw, or its element's saved data.
	/// </summary>
	public DataTreeNode ToRawDataTreeNode()
	{
		return data;
	}

	public void FromRawDataTreeNode(DataTreeNode node)
	{
		BeginModification();
		try
		{
			element?.Dispose();
			element = null;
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
		if (element == null)
		{
			return data ?? new DataTreeValue((string)null);
		}
		DataTreeDictionary dictionary = new DataTreeDictionary();
		dictionary.Add("Type", control.SaveType(element.GetType()));
		dictionary.Add("Element", element.Save(control));
		return dictionary;
	}

	/// <summary>
	/// Data saved with an element type known here becomes that element; other data is kept raw.
	/// </summary>
	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		if (node is DataTreeDictionary dictionary && dictionary.TryGetNode("Type") is DataTreeNode typeNode && dictionary.TryGetNode("Element") is DataTreeNode elementNode)
		{
			Type type = control.DecodeType(typeNode).type;
			if (type != null && typeof(ISyncMember).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
			{
				ISyncMember loaded = (ISyncMember)Activator.CreateInstance(type);
				SetElement(loaded);
				loaded.Load(elementNode, control);
				return;
			}
		}
		FromRawDataTreeNode(node);
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		SyncVar other = (SyncVar)source;
		if (other.element == null)
		{
			FromRawDataTreeNode(other.data);
			return;
		}
		ISyncMember copied = (ISyncMember)Activator.CreateInstance(other.element.GetType());
		SetElement(copied);
		copy(other.element, copied);
	}

	/// <summary>
	/// The element's type and RefID, or the raw data; the element carries its own data.
	/// </summary>
	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		writer.Write(element?.GetType().AssemblyQualifiedName ?? "");
		if (element != null)
		{
			writer.Write7BitEncoded((ulong)element.ReferenceID);
			return;
		}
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
		string typeName = reader.ReadString();
		if (typeName.Length > 0)
		{
			RefID id = (RefID)reader.Read7BitEncoded();
			Type type = Type.GetType(typeName);
			if (element?.GetType() != type || element.ReferenceID != id)
			{
				World.ReferenceController.AllocationBlockBegin(in id);
				try
				{
					SetElement((ISyncMember)Activator.CreateInstance(type));
				}
				finally
				{
					World.ReferenceController.AllocationBlockEnd();
				}
			}
			return;
		}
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

	public override void Dispose()
	{
		element?.Dispose();
		element = null;
		base.Dispose();
	}

	public override string ToString()
	{
		return element?.ToString() ?? data?.ToString() ?? "null";
	}
}
