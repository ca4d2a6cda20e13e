namespace FenrefenEngine;

/// <summary>
/// A list of references that each clear themselves once their target is destroyed.
/// </summary>
public class AutoSyncRefList<T> : SyncRefList<T, AutoSyncRef<T>> where T : class, IWorldElement
{
}
