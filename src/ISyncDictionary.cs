/*
 * An untyped view of a synced dictionary with boxed keys of KeyType and sync members as values.
 * Members are added per key, looked up, and removed singly or by predicate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface ISyncDictionary : ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	Type KeyType { get; }

	IEnumerable<KeyValuePair<object, ISyncMember>> BoxedEntries { get; }

	IEnumerable<ISyncMember> Values { get; }

	ISyncMember Add(object key);

	ISyncMember TryGetMember(object key);

	bool ContainsKey(object key);

	bool RemoveByKey(object key);

	/// <summary>
	/// Returns how many entries the predicate removed.
	/// </summary>
	int RemoveAll(Predicate<KeyValuePair<object, ISyncMember>> predicate);

	event SyncDictionaryElementEvent ElementAdded;

	event SyncDictionaryElementEvent ElementRemoved;
}
