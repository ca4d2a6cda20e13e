/*
 * Maps plain keys to sync members that the dictionary creates with new T, initializes with itself
 * as parent, and disposes when they are removed. A local Add or Remove fires the typed event and
 * then the untyped one. Outside the init phase, when sync data is generated, it also records the
 * change for the next delta. Full encoding sends every key with its member's RefID. A delta sends
 * only the recorded additions and removals, which InternalClearDirty empties. Incoming data builds
 * members under the sender's RefIDs and fires no Added or Removed events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A dictionary of sync members keyed by plain values; the dictionary creates and owns its members.
/// </summary>
public class SyncDictionary<K, T> : CollaborativeSyncElement, ISyncDictionary where T : class, ISyncMember, new()
{
	protected Dictionary<K, T> elements = new Dictionary<K, T>();

	/// <summary>
	/// The entries added and the keys removed since the last sync: a delta carries only these, so
	/// that users adding different keys side by side don't drop each other's.
	/// </summary>
	private readonly List<KeyValuePair<K, T>> addedElements = new List<KeyValuePair<K, T>>();

	private readonly List<K> removedKeys = new List<K>();

	public int Count => elements.Count;

	/// <summary>
	/// The keys with their elements.
	/// </summary>
	public IEnumerable<KeyValuePair<K, T>> Elements => elements;

	public bool IsReadOnly => false;

	public Type KeyType => typeof(K);

	/// <summary>
	/// The members themselves are the linkable children, keys excluded.
	/// </summary>
	public override IEnumerable<ILinkable> LinkableChildren => elements.Values;

	public event SyncDictionaryElementEvent<K, T> OnElementAdded;

	public event SyncDictionaryElementEvent<K, T> OnElementRemoved;

	private event SyncDictionaryElementEvent untypedElementAdded;

	private event SyncDictionaryElementEvent untypedElementRemoved;

	event SyncDictionaryElementEvent ISyncDictionary.ElementAdded
	{
		add { untypedElementAdded += value; }
		remove { untypedElementAdded -= value; }
	}

	event SyncDictionaryElementEvent ISyncDictionary.ElementRemoved
	{
		add { untypedElementRemoved += value; }
		remove { untypedElementRemoved -= value; }
	}

	IEnumerable<KeyValuePair<object, ISyncMember>> ISyncDictionary.BoxedEntries
	{
		get
		{
			foreach (KeyValuePair<K, T> pair in elements)
			{
				yield return new KeyValuePair<object, ISyncMember>(pair.Key, pair.Value);
			}
		}
	}

	IEnumerable<ISyncMember> ISyncDictionary.Values => elements.Values;

	/// <summary>
	/// Creates the member for a new key; throws when the key is taken.
	/// </summary>
	public T Add(K key)
	{
		if (elements.ContainsKey(key))
		{
			// A duplicate key throws before any member is created.
			throw new ArgumentException("Key already exists: " + key);
		}
		T element = new T();
		BeginModification();
		try
		{
			element.Initialize(World, this);
			// During the init phase the member stays in init. The dictionary's own EndInitPhase
			// ends it later.
			if (!IsInInitPhase)
			{
				element.EndInitPhase();
			}
			elements.Add(key, element);
			// Additions made during the init phase, or while no sync data is generated, are never
			// put in a delta.
			if (GenerateSyncData && !IsInInitPhase)
			{
				addedElements.Add(new KeyValuePair<K, T>(key, element));
			}
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		// Events fire after the modification ends, with the member already in the dictionary, and
		// before SyncElementChanged.
		OnElementAdded?.Invoke(this, key, element);
		untypedElementAdded?.Invoke(this, key, element);
		SyncElementChanged();
		return element;
	}

	ISyncMember ISyncDictionary.Add(object key)
	{
		return Add((K)key);
	}

	public T GetElement(K key)
	{
		return elements[key];
	}

	public bool TryGetElement(K key, out T element)
	{
		return elements.TryGetValue(key, out element);
	}

	ISyncMember ISyncDictionary.TryGetMember(object key)
	{
		return key is K typed && elements.TryGetValue(typed, out var element) ? element : null;
	}

	public bool ContainsKey(K key)
	{
		return elements.ContainsKey(key);
	}

	bool ISyncDictionary.ContainsKey(object key)
	{
		return key is K typed && elements.ContainsKey(typed);
	}

	public bool Remove(K key)
	{
		if (!elements.TryGetValue(key, out var element))
		{
			return false;
		}
		BeginModification();
		try
		{
			elements.Remove(key);
			if (GenerateSyncData && !IsInInitPhase)
			{
				removedKeys.Add(key);
			}
			InvalidateSyncElement();
		}
		finally
		{
			EndModification();
		}
		// Handlers receive the member while it is still undisposed. It is disposed right after
		// they return.
		OnElementRemoved?.Invoke(this, key, element);
		untypedElementRemoved?.Invoke(this, key, element);
		element.Dispose();
		SyncElementChanged();
		return true;
	}

	bool ISyncDictionary.RemoveByKey(object key)
	{
		return key is K typed && Remove(typed);
	}

	public int RemoveAll(Predicate<KeyValuePair<K, T>> match)
	{
		// Keys are collected first because Remove changes the dictionary, which would break the
		// running enumeration.
		List<K> keys = new List<K>();
		foreach (KeyValuePair<K, T> pair in elements)
		{
			if (match(pair))
			{
				keys.Add(pair.Key);
			}
		}
		foreach (K key in keys)
		{
			Remove(key);
		}
		return keys.Count;
	}

	/// <summary>
	/// Removes the entries whose values the predicate takes; returns how many.
	/// </summary>
	public int RemoveAll(Predicate<T> match)
	{
		return RemoveAll((KeyValuePair<K, T> pair) => match(pair.Value));
	}

	int ISyncDictionary.RemoveAll(Predicate<KeyValuePair<object, ISyncMember>> predicate)
	{
		return RemoveAll((KeyValuePair<K, T> pair) => predicate(new KeyValuePair<object, ISyncMember>(pair.Key, pair.Value)));
	}

	public void Clear()
	{
		// Keys are copied for the same reason. Each removal fires its own events and is recorded
		// separately for the delta.
		foreach (K key in new List<K>(elements.Keys))
		{
			Remove(key);
		}
	}

	public override void EndInitPhase()
	{
		base.EndInitPhase();
		foreach (T element in elements.Values)
		{
			if (element.IsInInitPhase)
			{
				element.EndInitPhase();
			}
		}
	}

	public override string GetSyncMemberName(ISyncMember member)
	{
		foreach (KeyValuePair<K, T> pair in elements)
		{
			if (pair.Value == member)
			{
				// Produces a name such as Name[key] by a linear search. Returns null for a member
				// this dictionary doesn't hold.
				return $"{Name}[{pair.Key}]";
			}
		}
		return null;
	}

	/// <summary>
	/// A list of Key/Value dictionaries, keys saved as plain values.
	/// </summary>
	protected override DataTreeNode InternalSave(SaveControl control)
	{
		DataTreeList list = new DataTreeList();
		foreach (KeyValuePair<K, T> pair in elements)
		{
			DataTreeDictionary entry = new DataTreeDictionary();
			entry.Add("Key", LoadSaveHelper.SaveValue(pair.Key));
			entry.Add("Value", pair.Value.Save(control));
			list.Add(entry);
		}
		return list;
	}

	protected override void InternalLoad(DataTreeNode node, LoadControl control)
	{
		// Clearing first goes through Remove, so old entries fire removal events and may be
		// recorded for the delta. A duplicate key in the saved data makes Add throw.
		Clear();
		foreach (DataTreeNode child in ((DataTreeList)node).Children)
		{
			DataTreeDictionary entry = (DataTreeDictionary)child;
			K key = LoadSaveHelper.LoadValue<K>(entry["Key"]);
			Add(key).Load(entry["Value"], control);
		}
	}

	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		Clear();
		foreach (KeyValuePair<K, T> pair in ((SyncDictionary<K, T>)source).elements)
		{
			// The callback gets the source member first and the newly added member second.
			copy(pair.Value, Add(pair.Key));
		}
	}

	/// <summary>
	/// Keys with the RefIDs of their members; the members carry their own data.
	/// </summary>
	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		writer.Write7BitEncoded((ulong)elements.Count);
		foreach (KeyValuePair<K, T> pair in elements)
		{
			Coder<K>.Encode(pair.Key, writer);
			// Only the RefID is sent, because each member syncs its own data.
			writer.Write7BitEncoded((ulong)pair.Value.ReferenceID);
		}
	}

	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		int count = (int)reader.Read7BitEncoded();
		Dictionary<K, T> decoded = new Dictionary<K, T>();
		for (int i = 0; i < count; i++)
		{
			K key = Coder<K>.Decode(reader);
			RefID id = (RefID)reader.Read7BitEncoded();
			// An entry is kept only when both the key and the RefID match. Key "a" arriving with a
			// new RefID gets a fresh member, and the old one is disposed in the loop below.
			if (!elements.TryGetValue(key, out var element) || element.ReferenceID != id)
			{
				element = DecodeElement(id);
			}
			decoded.Add(key, element);
		}
		foreach (KeyValuePair<K, T> pair in elements)
		{
			// Any old member not kept under the same key is disposed. This comparison is by
			// identity.
			if (!decoded.TryGetValue(pair.Key, out var kept) || kept != pair.Value)
			{
				pair.Value.Dispose();
			}
		}
		// The dictionary is swapped wholesale, without events and without touching the recorded
		// delta lists.
		elements = decoded;
		SyncElementChanged();
	}

	/// <summary>
	/// A member received from another user, made under the RefID they gave it.
	/// </summary>
	private T DecodeElement(RefID id)
	{
		T element = new T();
		// Inside the allocation block, the member is created under the sender's RefID instead of a
		// new one.
		World.ReferenceController.AllocationBlockBegin(in id);
		element.Initialize(World, this);
		element.EndInitPhase();
		World.ReferenceController.AllocationBlockEnd();
		return element;
	}

	/// <summary>
	/// The entries added (keys with their members' RefIDs), then the keys removed.
	/// </summary>
	protected override void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		// The layout is: the addition count, the key and RefID pairs, the removal count, then the
		// removed keys.
		writer.Write7BitEncoded((ulong)addedElements.Count);
		foreach (KeyValuePair<K, T> pair in addedElements)
		{
			Coder<K>.Encode(pair.Key, writer);
			writer.Write7BitEncoded((ulong)pair.Value.ReferenceID);
		}
		writer.Write7BitEncoded((ulong)removedKeys.Count);
		foreach (K key in removedKeys)
		{
			Coder<K>.Encode(key, writer);
		}
	}

	/// <summary>
	/// Adds and removes what the delta names, in its order; the other entries stay as they are.
	/// </summary>
	protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		int added = (int)reader.Read7BitEncoded();
		for (int i = 0; i < added; i++)
		{
			K key = Coder<K>.Decode(reader);
			RefID id = (RefID)reader.Read7BitEncoded();
			if (elements.TryGetValue(key, out var existing))
			{
				// A repeated addition with the same RefID is skipped. A different RefID disposes
				// the existing member and replaces it.
				if (existing.ReferenceID == id)
				{
					continue;
				}
				existing.Dispose();
			}
			// Additions are applied before removals, so a key both added and removed in one delta
			// ends up removed.
			elements[key] = DecodeElement(id);
		}
		int removed = (int)reader.Read7BitEncoded();
		for (int i = 0; i < removed; i++)
		{
			K key = Coder<K>.Decode(reader);
			// Removing a key that is not present is ignored.
			if (elements.Remove(key, out var element))
			{
				element.Dispose();
			}
		}
		SyncElementChanged();
	}

	protected override void InternalClearDirty()
	{
		// Cleared after each sync, so the next delta carries only later changes.
		addedElements.Clear();
		removedKeys.Clear();
	}

	public override void Dispose()
	{
		// Members are disposed without removal events and without recording removed keys.
		foreach (T element in elements.Values)
		{
			element.Dispose();
		}
		elements.Clear();
		base.Dispose();
	}
}
