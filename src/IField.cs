using Elements.Data;
using System;

namespace FenrefenEngine;

/// <summary>
/// Declares an untyped field with a boxed value, its runtime type, and whether it can be written.
/// </summary>
public interface IField : ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	object BoxedValue { get; set; }

	Type ValueType { get; }

	bool CanWrite { get; }
}
