/*
 * Component with paired callbacks, one for when a grabbable is grabbed and one for when it is
 * released.
 */
namespace FenrefenEngine;

public interface IGrabEventReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void OnGrabbed(IGrabbable grabbable);

	void OnReleased(IGrabbable grabbable);
}
