/*
 * A synced reference to a delegate. The delegate is exposed both as Method and as its MethodName
 * and Type, and TrySet reports whether a delegate was accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface ISyncDelegate : ISyncRef, ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	string MethodName { get; set; }

	Type Type { get; set; }

	bool IsStaticReference { get; }

	Delegate Method { get; set; }

	bool TrySet(Delegate target);
}
