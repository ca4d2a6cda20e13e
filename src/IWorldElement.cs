/*
 * The base contract for everything in a world: a RefID, a name, its World and Parent, its local,
 * persistent and removed flags, saving to and loading from a data tree, and naming its sync
 * members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface IWorldElement
{
	RefID ReferenceID { get; }

	string Name { get; }

	World World { get; }

	IWorldElement Parent { get; }

	void ChildChanged(IWorldElement child);

	bool IsLocalElement { get; }

	bool IsPersistent { get; }

	bool IsRemoved { get; }

	DataTreeNode Save(SaveControl control);

	void Load(DataTreeNode node, LoadControl control);

	string GetSyncMemberName(ISyncMember member);
}
