/*
 * Component that can receive a grabbable from a grabber; GetReceiveDistance returns a nullable
 * distance, so an implementer can report none.
 */
namespace FenrefenEngine;

public interface IGrabbableReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
    void Receive(IGrabbable grabbable, Grabber grabber);

    float? GetReceiveDistance(IGrabbable grabbable, Grabber grabber);
}
