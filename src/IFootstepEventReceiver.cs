/*
 * Component callback for a footstep, carrying the foot side, world position and rotation, impact
 * velocity, a landing flag and the surface raycast hit.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public interface IFootstepEventReceiver : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void OnFootstep(Chirality side, float3 position, floatQ rotation, float3 impactVelocity, bool landing, RaycastHit hit);
}
