using System.IO;
using Elements.Core;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Raised after the element is in the bag. isNew is true when a local Add() created the element and
/// when a delta marks it new; full decodes, direct adds without the flag and loads pass false.
/// </summary>
public delegate void SyncBagAddEvent<K, T>(ISyncBag manager, K key, T element, bool isNew)
	where K : IEquatable<K>
	where T : class, IWorldElement;

/// <summary>
/// Raised after the key is gone from the bag, with the element that was stored under it.
/// </summary>
public delegate void SyncBagRemoveEvent<K, T>(ISyncBag manager, K key, T element)
	where K : IEquatable<K>
	where T : class, IWorldElement;

/// <summary>
/// Base class of bags - something that acts like a synchronizable dictionary with automatic memory management for added elements
/// </summary>
/// <typeparam name="K"></typeparam>
/// <typeparam name="T"></typeparam>
public abstract class SyncBagBase<K, T> : CollaborativeSyncElement, IEnumerable<KeyValuePair<K, T>>, ISyncBag
	where K : IEquatable<K>
	where T : class, IWorldElement
{
    /// <summary>
    /// One pending addition kept until the next delta encode, so the receiver gets the key, the
    /// element and the isNew flag in the order they were added.
    /// </summary>
    private readonly struct AddRecord
    {
        public readonly K key;
        public readonly T value;
        public readonly bool isNew;

        public AddRecord(K key, T value, bool isNew)
        {
            this.key = key;
            this.value = value;
            this.isNew = isNew;
        }
    }

    /// <summary>
    /// Holds the live contents. Dispose sets it to null, so any member used after Dispose throws.
    /// </summary>
    protected Dictionary<K, T> elements = new Dictionary<K, T>();
	/// <summary>
	/// Pooled lazily and returned in InternalClearDirty. Null means nothing has been added since
	/// the last clear, and the delta encode writes a count of 0.
	/// </summary>
	private List<AddRecord>? addedElements;
	/// <summary>
	/// Same lifecycle as addedElements: pooled on the first synced removal and returned on clear.
	/// </summary>
	private List<K>? removedElements;

	/// <summary>
	/// The number of elements in the bag
	/// </summary>
	public int Count => this.elements.Count;

	/// <summary>
	/// Encodes an entry key to sync
	/// </summary>
	/// <param name="writer"></param>
	/// <param name="Key"></param>
	protected abstract void EncodeKey(BinaryWriter writer, K Key);

	/// <summary>
	/// Encodes an entry value to sync
	/// </summary>
	/// <param name="writer"></param>
	/// <param name="element"></param>
	protected abstract void EncodeElement(BinaryWriter writer, T element);

	/// <summary>
	/// Decodes an entry key from sync
	/// </summary>
	/// <param name="reader"></param>
	/// <returns></returns>
	protected abstract K DecodeKey(BinaryReader reader);

	/// <summary>
	/// Decodes an entry value from sync
	/// </summary>
	/// <param name="reader"></param>
	/// <returns></returns>
	protected abstract T DecodeElement(BinaryReader reader);

	/// <summary>
	/// Adds a new entry directly
	/// </summary>
	/// <param name="key">Key for the new entry</param>
	/// <param name="element">Element to add</param>
	/// <param name="isNew">If the element is considered a new element</param>
	/// <param name="dontSync">If this should not get synchronized</param>
	public void Add(K key, T element, bool isNew, bool dontSync = false)
	{
		// The last argument is always true here, so listeners are notified even when dontSync
		// skips queueing for the delta.
		InternalAdd(key, element, isNew, !dontSync, true);
	}

	/// <summary>
	/// Removes an element based on the key
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public bool Remove(K key) => this.InternalRemove(key, true, true);

	/// <summary>
	/// Removes an element based on the key
	/// </summary>
	/// <param name="key"></param>
	/// <param name="dontSync">If this should not get synchronized</param>
	/// <returns></returns>
	public bool Remove(K key, bool dontSync) => this.InternalRemove(key, !dontSync, true);

	/// <summary>
	/// Removes an element
	/// </summary>
	/// <param name="element"></param>
	/// <returns></returns>
	public bool Remove(T element)
	{
		// Linear scan comparing by reference, so this costs O(n). Only the first key that holds
		// this instance is removed.
		foreach (var pair in this.elements)
		{
			if (pair.Value == element)
				return this.Remove(pair.Key);
		}
		return false;
	}

	/// <summary>
	/// ISyncBag users can only create elements when a subclass overrides CanAddNewElements and
	/// AddNewElement.
	/// </summary>
	bool ISyncBag.CanAutoAddElements => CanAddNewElements;
	IWorldElement ISyncBag.AddElement() => AddNewElement();
	/// <summary>
	/// A member of the wrong type becomes null after the cast, which matches no entry and returns
	/// false.
	/// </summary>
	bool ISyncBag.RemoveElement(IWorldElement member) => this.Remove(member as T);

	/// <summary>
	/// Specifies if new elements can be added as an interface method
	/// Not needed for most cases!
	/// </summary>
	protected virtual bool CanAddNewElements => false;

	/// <summary>
	/// Adds new element through an interface call
	/// Not needed for most cases!
	/// </summary>
	/// <returns></returns>
	/// <exception cref="NotSupportedException"></exception>
	protected virtual IWorldElement AddNewElement() => throw new NotSupportedException();

	/// <summary>
	/// Releases all elements to be removed and clears the bag
	/// </summary>
	public void Clear()
	{
		// Remove all without having to allocate an array
		var elementKeysList = Pool.BorrowList<K>();
		// Keys are copied first because Remove changes the dictionary, and changing a Dictionary
		// while enumerating it throws.
		foreach (var pair in this.elements)
		{
			elementKeysList.Add(pair.Key);
		}

		// Remove manually, to avoid any issues with modified collections during enumeration
		foreach (var element in elementKeysList)
		{
			// Each removal is synced and raises the removal events, so clearing a bag with 3
			// entries queues 3 removed keys.
			this.Remove(element);
		}

		// Returning the list by ref also sets the local to null, so it cannot be used again after
		// this point.
		Pool.Return(ref elementKeysList);
	}

	/// <summary>
	/// Gets the entry based on the key
	/// Will throw exception if none is found for the key
	/// </summary>
	/// <param name="key">Key of the entry</param>
	public T this[K key] => this.elements[key];

	/// <summary>
	/// Tries to get the value based on the key
	/// </summary>
	/// <param name="key">Key of the entry</param>
	/// <param name="value">Value found</param>
	/// <returns>True, if a value was found</returns>
	public bool TryGetValue(K key, out T value) => this.elements.TryGetValue(key, out value);

	/// <summary>
	/// Finds all keys and values, which match the specified selector
	/// </summary>
	/// <param name="match"></param>
	/// <returns></returns>
	public Dictionary<K, T> FindAll(Predicate<T> match)
	{
		Dictionary<K, T> values = new Dictionary<K, T>();
		foreach (var pair in elements)
		{
			if (match(pair.Value))
			{
				values.Add(pair.Key, pair.Value);
			}
		}
		return values;
	}

	/// <summary>
	/// Removes all values matching the selector
	/// </summary>
	/// <param name="match"></param>
	/// <returns></returns>
	public int RemoveAll(Predicate<T> match)
	{
		// The matches are collected before any removal, so the dictionary is not changed while it
		// is being enumerated.
		Dictionary<K, T> matches = FindAll(match);
		foreach (var pair in matches)
		{
			Remove(pair.Key);
		}
		return matches.Count;
	}

	/// <summary>
	/// Returns enumerator for the bag's entries
	/// </summary>
	/// <returns></returns>
	public Dictionary<K, T>.Enumerator GetEnumerator() => this.elements.GetEnumerator();

	IEnumerator<KeyValuePair<K, T>> IEnumerable<KeyValuePair<K, T>>.GetEnumerator() => (IEnumerator<KeyValuePair<K, T>>)this.elements.GetEnumerator();

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => (System.Collections.IEnumerator)this.elements.GetEnumerator();

	IEnumerable<IWorldElement> ISyncBag.Values => this.elements.Values;

	/// <summary>
	/// Keys are boxed to object so callers without the key type can still read the pairs.
	/// </summary>
	IEnumerable<KeyValuePair<object, IWorldElement>> ISyncBag.Elements { 			
		get {
			foreach (var pair in this.elements) {
				yield return new KeyValuePair<object, IWorldElement>(pair.Key, pair.Value);
			}
		}
	}

	/// <summary>
	/// Keys of the bag's contents
	/// </summary>
	public Dictionary<K, T>.KeyCollection Keys => this.elements.Keys;

	/// <summary>
	/// Values of the bag's content
	/// </summary>
	public Dictionary<K, T>.ValueCollection Values => this.elements.Values;

	/// <summary>
	/// Bags don't support driving and have no drivable children
	/// </summary>
	public override IEnumerable<ILinkable> LinkableChildren => throw new NotSupportedException("SyncBags don't support driving and do not have drivable children");

	/// <summary>
	/// Called when an element is added to the bag
	/// </summary>
	public event SyncBagAddEvent<K, T>? OnElementAdded;

	/// <summary>
	/// Called when an element is removed from the bag
	/// </summary>
	public event SyncBagRemoveEvent<K, T>? OnElementRemoved;

	/// <summary>
	/// Handles addition of elements
	/// </summary>
	/// <param name="key">The key of the added element</param>
	/// <param name="element">The element added</param>
	/// <param name="isNew">If the element is considered new</param>
	protected void InternalAdd(K key, T element, bool isNew, bool sync, bool change)
	{
		// Begin/EndModification bracket the add. An exception from the dictionary Add, or from a
		// listener, skips EndModification because there is no finally here, unlike InternalRemove.
		this.BeginModification();
		// Throws ArgumentException on a duplicate key before anything is queued or raised.
		this.elements.Add(key, element);
		// Additions during the init phase are not queued, because the full encode already carries
		// the whole dictionary.
		if (!IsInInitPhase && sync && GenerateSyncData)
		{
			if (this.addedElements == null) {
				this.addedElements = Pool.BorrowList<AddRecord>();
			}
			this.addedElements.Add(new AddRecord(key, element, isNew));
			this.InvalidateSyncElement();
		}
		if (change) {
			// The change notification is raised before the element events, so listeners see the
			// bag already marked as changed.
			this.SyncElementChanged(null);
		}
		this.ElementAdded(key, element, isNew);
		this.EndModification();
	}

	/// <summary>
	/// Handles removal of elements
	/// </summary>
	/// <param name="key">The key of the removed element</param>
	protected bool InternalRemove(K key, bool sync, bool change) {
		this.BeginModification();
		try {	
			if (this.elements.TryGetValue(key, out var value))
			{
				this.elements.Remove(key);
				// Unlike adds, removals are queued even during the init phase.
				if (sync && this.GenerateSyncData)
				{
					if (this.removedElements == null) {
						this.removedElements = Pool.BorrowList<K>();
					}
					this.removedElements.Add(key);
					this.InvalidateSyncElement();
				}
				// With change false, the entry leaves the dictionary silently: no change
				// notification and no removal events.
				if (change) {
					this.SyncElementChanged(null);
					this.ElementRemoved(key, value);
				}
				return true;
			}

			return false;
		} finally {
			this.EndModification();
		}
	}

	private event SyncBagElementEvent? _genElementAdded;
	private event SyncBagElementEvent? _genElementRemoved;

	/// <summary>
	/// The untyped ISyncBag events are kept in separate private handlers and are raised together
	/// with the typed events.
	/// </summary>
	event SyncBagElementEvent? ISyncBag.ElementAdded {
		add { this._genElementAdded += value; }
		remove { this._genElementAdded -= value; }
	}

	event SyncBagElementEvent? ISyncBag.ElementRemoved {
		add { this._genElementRemoved += value; }
		remove { this._genElementRemoved -= value; }
	}	

	/// <summary>
	/// Called when an element is added to the bag
	/// </summary>
	/// <param name="key"></param>
	/// <param name="element"></param>
	/// <param name="isNew"></param>
	protected virtual void ElementAdded(K key, T element, bool isNew)
	{
		this.OnElementAdded?.Invoke(this, key, element, isNew);
		this._genElementAdded?.Invoke(this, key, element);
	}

	/// <summary>
	/// Called when an element is removed from the bag
	/// </summary>
	/// <param name="key"></param>
	/// <param name="element"></param>
	protected virtual void ElementRemoved(K key, T element)
	{
		this.OnElementRemoved?.Invoke(this, key, element);
		this._genElementRemoved?.Invoke(this, key, element);
	}

	public override string? GetSyncMemberName(ISyncMember member) {
		var element = member as T;
		if (element == null)
			return null;
		foreach (var child in this.elements) {
			if (child.Value == element) {
				// Names the member by its key inside brackets, for example a key that prints as 5
				// gives "[5]".
				return $"[{child.Key}]";
			}
		}
		return null;
	}

	/// <summary>
	/// Copies the contents of the bag with additional actions for each entry
	/// </summary>
	/// <param name="source"></param>
	/// <param name="copy"></param>
	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		this.Clear();
		// Direct casts: throws InvalidCastException when the source is not the same bag type.
		foreach (var element in (SyncBagBase<K, T>)source)
		{
			// Adds go through the synced path, and both bags end up holding the same element
			// instances, not copies.
			this.Add(element.Key, element.Value, false, false);
		}
	}

	/// <summary>
	/// Releases all stored data (i.e. entries)
	/// </summary>
	public override void Dispose()
	{
		this.elements.Clear();
		// The bag cannot be used after this. Count and enumeration will throw.
		this.elements = null;
		// Returns any pooled pending lists before the base class tears down.
		this.InternalClearDirty();
		this.OnElementAdded = null;
		this.OnElementRemoved = null;
		this._genElementAdded = null;
		this._genElementRemoved = null;
		base.Dispose();
	}

	/// <summary>
	/// Encodes the full (initial, non-delta) bag contents to the writer
	/// </summary>
	/// <param name="writer"></param>
	/// <param name="outboundMessage"></param>
	protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		// Wire format: count, then each key followed by its element. Order follows dictionary
		// enumeration.
		writer.Write7BitEncoded((ulong)this.elements.Count);
		foreach (var element in this.elements)
		{
			this.EncodeKey(writer, element.Key);
			this.EncodeElement(writer, element.Value);
		}
	}

	/// <summary>
	/// Encodes the delta bag contents to the writer
	/// </summary>
	/// <param name="writer"></param>
	/// <param name="outboundMessage"></param>
	protected override void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
	{
		// An empty or absent list still writes a 0 count, so the reader always finds both
		// sections.
		if (addedElements == null || addedElements.Count == 0) {
			writer.Write7BitEncoded(0);
		} else {
			writer.Write7BitEncoded((ulong)this.addedElements.Count);
			foreach (var element in this.addedElements)
			{
				// Per entry the order is flag, key, element. InternalDecodeDelta reads the fields
				// in exactly this order.
				writer.Write(element.isNew);
				this.EncodeKey(writer, element.key);
				this.EncodeElement(writer, element.value);
			}
		}

		if (removedElements == null || removedElements.Count == 0) {
			writer.Write7BitEncoded(0);
		} else {
			writer.Write7BitEncoded((ulong)this.removedElements.Count);
			foreach (var element in this.removedElements)
			{
				this.EncodeKey(writer, element);
			}
		}
	}

	/// <summary>
	/// Decodes the full bag contents from reader
	/// </summary>
	/// <param name="reader"></param>
	/// <param name="inboundMessage"></param>
	protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		// Entries are added to whatever the bag already holds; a key it holds already (an element a
		// joining world made the same way as its host, such as the root slot) keeps its element.
		var elementSetCount = (uint)reader.Read7BitEncoded();

		for (var i = 0; i < elementSetCount; i++)
		{
			var key = this.DecodeKey(reader);
			var element = this.DecodeElement(reader);
			// sync is false so the received contents are not echoed back in the next delta.
			if (!this.elements.ContainsKey(key))
				this.InternalAdd(key, element, false, false, true);
		}
	}

	/// <summary>
	/// Decodes the delta bag contents from reader
	/// </summary>
	/// <param name="reader"></param>
	/// <param name="inboundMessage"></param>
	protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
	{
		var elementSetCount = (uint)reader.Read7BitEncoded();

		for (var i = 0; i < elementSetCount; i++)
		{
			var isNew = reader.ReadBoolean();
			var key = this.DecodeKey(reader);
			var element = this.DecodeElement(reader);
			// Additions are applied before removals, matching the order the encoder wrote them. A
			// key added and removed in the same delta therefore ends up absent.
			this.InternalAdd(key, element, isNew, false, true);
		}

		var removeCount = (uint)reader.Read7BitEncoded();

		for (var j = 0; j < removeCount; j++)
		{
			var key = this.DecodeKey(reader);
			// A key that is not present is ignored and returns false.
			this.InternalRemove(key, false, true);
		}
	}

	/// <summary>
	/// Clears all dirty states
	/// </summary>
	protected override void InternalClearDirty()
	{
		if (this.addedElements != null) {
			Pool.Return(ref addedElements);
		}
		if (this.removedElements != null) {
			Pool.Return(ref removedElements);
		}
	}
}

/// <summary>
/// Base class for bags with RefID keys
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class SyncRefIDBagBase<T> : SyncBagBase<RefID, T> where T : class, IWorldElement
{
	/// <summary>
	/// Encodes a RefID key
	/// </summary>
	/// <param name="writer"></param>
	/// <param name="key"></param>
	protected override void EncodeKey(BinaryWriter writer, RefID key)
	{
		// RefID keys are written as variable-length integers, so small IDs take fewer bytes.
		writer.Write7BitEncoded((ulong)key);
	}

	/// <summary>
	/// Decodes a RefID key
	/// </summary>
	/// <param name="reader"></param>
	/// <returns></returns>
	protected override RefID DecodeKey(BinaryReader reader)
	{
		return (RefID)reader.Read7BitEncoded();
	}

	/// <summary>
	/// Cannot do the default copy - would lead to duplicate RefID's
	/// </summary>
	/// <param name="source"></param>
	/// <param name="copy"></param>
	/// <exception cref="NotSupportedException"></exception>
	protected override void InternalCopy(ISyncMember source, Action<ISyncMember, ISyncMember> copy)
	{
		// Copying would put the same RefID keys into a second bag.
		throw new NotSupportedException("Cannot copy SyncRefIDBag, because this would lead to duplicate RefID's");
	}
}
