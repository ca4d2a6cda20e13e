/*
 * Component that returns a nullable interaction origin for a hand side, so it can supply none.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public interface IInteractionOriginSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	InteractionOrigin? GetInteractionOrigin(Chirality side);
}
