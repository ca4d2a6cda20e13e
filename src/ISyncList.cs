/*
 * Gives untyped access to a synced list of members. Elements are read, found, added, inserted,
 * removed and moved by index, and events report when elements are added, removing or removed and
 * when the list is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface ISyncList : ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	int Count { get; }

	Type ElementType { get; }

	ISyncMember GetElement(int index);

	int IndexOfElement(ISyncMember element);

	/// <summary>
	/// AddElement and InsertElement take no member from the caller; they create the new element and
	/// return it.
	/// </summary>
	ISyncMember AddElement();

	ISyncMember InsertElement(int index);

	void RemoveElement(int index);

	ISyncMember MoveElementToIndex(int oldIndex, int newIndex);

	IEnumerable Elements { get; }

	event SyncListElementsEvent ElementsAdded;

	event SyncListElementsEvent ElementsRemoved;

	event SyncListElementsEvent ElementsRemoving;

	event SyncListEvent ListCleared;
}
