namespace FenrefenEngine;

/// <summary>
/// The plain synchronized field components declare for their settings.
/// </summary>
public class Sync<T> : SyncField<T>
{
}
