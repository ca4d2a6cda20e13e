/*
 * Holds a synchronized list of references to world elements of type T.
 */
namespace FenrefenEngine;

[Category(new string[] { "Data" })]
public class ReferenceList<T> : Component where T : class, IWorldElement
{
    public readonly SyncRefList<T> References;
}
