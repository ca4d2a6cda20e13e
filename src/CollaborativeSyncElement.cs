namespace FenrefenEngine;

/// <summary>
/// A sync element made of parts that users change side by side (lists, bags, dictionaries):
/// concurrent changes merge instead of conflicting.
/// </summary>
public abstract class CollaborativeSyncElement : SyncElement
{
}
