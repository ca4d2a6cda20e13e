using Awwdio;

namespace FenrefenEngine;

/// <summary>
/// An audio source that lives in a world (a component or stream), so outputs, analyzers and
/// meshes can reference it.
/// </summary>
public interface IWorldAudioDataSource : IAudioDataSource, IWorldElement
{
}
