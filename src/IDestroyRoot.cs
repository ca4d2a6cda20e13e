namespace FenrefenEngine;

/// <summary>
/// Marks the slot that is destroyed when an object under it is destroyed (by a grabber or a
/// destroy action), so the whole object goes and not only the part that was held.
/// </summary>
public interface IDestroyRoot : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
}
