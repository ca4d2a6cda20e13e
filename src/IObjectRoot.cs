namespace FenrefenEngine;

/// <summary>
/// Marks the root slot of an object (an item, a panel), which tools and destroy actions treat as
/// the object as a whole.
/// </summary>
public interface IObjectRoot : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
}
