/*
 * A non-generic view of an element that holds a value, exposing only the value's Type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface IValue : IChangeable, IWorldElement
{
	Type ValueType { get; }
}
