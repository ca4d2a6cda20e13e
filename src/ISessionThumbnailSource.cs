namespace FenrefenEngine;

/// <summary>
/// A thumbnail source for the session's own thumbnail (what its world looks like now), as opposed
/// to the saved world's.
/// </summary>
public interface ISessionThumbnailSource : IWorldSessionThumbnailSource, IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
}
