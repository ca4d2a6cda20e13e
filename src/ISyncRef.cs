/*
 * A synced reference to another world element. It is held as a RefID Value and resolved to Target,
 * with RawTarget, TargetType and State describing it, and TrySet reports whether an element was
 * accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface ISyncRef : ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	IWorldElement Target { get; set; }

	IWorldElement RawTarget { get; }

	RefID Value { get; set; }

	Type TargetType { get; }

	void Clear();

	bool TrySet(IWorldElement target);

	ReferenceState State { get; }
}
