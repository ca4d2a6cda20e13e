/*
 * An untyped view of a synced bag of world elements under boxed keys. Elements can be added,
 * removed and enumerated, and events report both additions and removals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface ISyncBag : ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	int Count { get; }

	bool CanAutoAddElements { get; }

	/// <summary>
	/// Add a new element to the bag
	/// </summary>
	/// <returns>The newly added element</returns>
	IWorldElement AddElement();

	bool RemoveElement(IWorldElement member);

	/// <summary>
	/// Elements pairs each boxed key with its element, while Values lists the elements alone.
	/// </summary>
	IEnumerable<KeyValuePair<object, IWorldElement>> Elements { get; }

	IEnumerable<IWorldElement> Values { get; }

	event SyncBagElementEvent ElementAdded;

	event SyncBagElementEvent ElementRemoved;
}
