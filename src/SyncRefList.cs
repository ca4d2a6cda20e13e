namespace FenrefenEngine;

/// <summary>
/// A list of references, each held in its own SyncRef. Reads as a list of the targets.
/// </summary>
public class SyncRefList<T> : SyncRefList<T, SyncRef<T>> where T : class, IWorldElement
{
}
