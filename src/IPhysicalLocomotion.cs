/*
 * Locomotion module backed by a character controller, with a settable linear velocity.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IPhysicalLocomotion : ILocomotionModule, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	float3 LinearVelocity { get; set; }

	CharacterController CharacterController { get; }
}
