namespace FenrefenEngine;

/// <summary>
/// A thumbnail source for the saved world's thumbnail, as opposed to the running session's.
/// </summary>
public interface IWorldThumbnailSource : IWorldSessionThumbnailSource, IComponent, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
}
