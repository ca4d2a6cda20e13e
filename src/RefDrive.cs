namespace FenrefenEngine;

/// <summary>
/// Drives a reference: the referenced sync reference points where this drive's component says.
/// </summary>
public class RefDrive<T> : DriveRef<SyncRef<T>> where T : class, IWorldElement
{
}
