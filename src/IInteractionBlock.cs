namespace FenrefenEngine;

/// <summary>
/// Marks a component that blocks interactions of one kind (grabbing, destroying, reparenting, ...) on its slot and, as the searches go, on the slots below it.
/// </summary>
public interface IInteractionBlock : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
}
