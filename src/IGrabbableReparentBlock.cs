/*
 * Interaction block exposing a DontReparent flag and an integer MaxDepth that govern reparenting
 * of grabbed items.
 */
namespace FenrefenEngine;

public interface IGrabbableReparentBlock : IInteractionBlock, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool DontReparent { get; }

	int MaxDepth { get; }
}
