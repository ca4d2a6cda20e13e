/*
 * Component exposing local footsteps as an event that other code can subscribe to.
 */
namespace FenrefenEngine;

public interface IFootstepEventRelay : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	event FootstepEventHandler OnLocalFootstep;
}
