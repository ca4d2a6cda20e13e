/*
 * Component that plays a footstep clip for a side, contact point, impact velocity, landing flag
 * and hit; weight is optional and defaults to 1.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public interface IFootstepSoundMaterial : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void PlayFootstepClip(Chirality side, float3 point, float3 impactVelocity, bool hasLanded, RaycastHit hit, float weight = 1f);
}
