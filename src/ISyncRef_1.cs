/*
 * A typed sync reference; Target is restated as T, hiding the untyped Target of ISyncRef.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface ISyncRef<T> : ISyncRef, ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable where T : class, IWorldElement
{
	new T Target { get; set; }
}
