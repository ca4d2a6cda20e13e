namespace FenrefenEngine;

/// <summary>
/// A list of references that relay their targets' changes to the list's owner, so it gets its
/// OnChanges when any referenced element changes.
/// </summary>
public class SyncRelayList<T> : SyncRefList<T, RelayRef<T>> where T : class, IWorldElement
{
}
