using System;

namespace FenrefenEngine;

/// <summary>
/// A field holding a value of T. ValueType is restated so that it is not ambiguous between IField
/// and IValue.
/// </summary>
public interface IField<T> : IField, IValue<T>, IValue, ISyncMember, IChangeable, IWorldElement, ILinkable, IInitializable
{
	new Type ValueType { get; }
}
