namespace FenrefenEngine;

/// <summary>
/// A component that supplies eye tracking data (the user's eye tracking streams, or a stand-in),
/// so that avatars can reference it.
/// </summary>
public interface IEyeDataSourceComponent : IEyeDataSource, IComponent
{
}
