/*
 * Component notified through Modified, which passes the component that was modified.
 */
namespace FenrefenEngine;

public interface IModifiedEventReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void Modified(IComponent modifiedComponent);
}
