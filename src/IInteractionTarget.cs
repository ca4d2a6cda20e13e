/*
 * Interaction target with an integer priority, which describes its interaction for a given laser.
 */
namespace FenrefenEngine;

public interface IInteractionTarget : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	int InteractionTargetPriority { get; }

	InteractionDescription GetInteractionDescription(InteractionLaser laser);
}
