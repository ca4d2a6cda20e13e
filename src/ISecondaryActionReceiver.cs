/*
 * Component triggered by a source component, which returns a boolean result.
 */
namespace FenrefenEngine;

public interface ISecondaryActionReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    bool TriggerSecondary(Component source);
}
