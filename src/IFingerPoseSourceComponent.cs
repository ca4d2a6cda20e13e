namespace FenrefenEngine;

/// <summary>
/// A component that supplies finger poses (the user's finger streams, presets, modifiers and
/// mixers of other sources), so that hand posers and other sources can reference it.
/// </summary>
public interface IFingerPoseSourceComponent : IFingerPoseSource, IComponent
{
}
