/*
 * Declares a dynamic bone collider component with a single debug visualization call.
 */
using Elements.Quantity;
using Renderite.Shared;

namespace FenrefenEngine;

public interface IDynamicBoneCollider : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void DebugVisualize();
}
