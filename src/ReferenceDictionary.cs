/*
 * Synchronized dictionary of world-element references; IsValidGenericType limits the key type to
 * engine primitives.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Data" })]
public class ReferenceDictionary<K, T> : Component where T : class, IWorldElement
{
    public readonly SyncRefDictionary<K, T> References;

    public static bool IsValidGenericType => Coder<K>.IsEnginePrimitive;
}
