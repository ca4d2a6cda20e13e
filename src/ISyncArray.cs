/*
 * An untyped view of a synced array, giving its element count and each element boxed by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface ISyncArray : ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	int Count { get; }

	object GetElement(int index);
}
