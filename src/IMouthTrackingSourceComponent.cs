namespace FenrefenEngine;

/// <summary>
/// A component that supplies mouth tracking data (the user's mouth tracking streams, or a
/// mock-up), so that avatars can reference it.
/// </summary>
public interface IMouthTrackingSourceComponent : IMouthTrackingSource, IComponent
{
}
