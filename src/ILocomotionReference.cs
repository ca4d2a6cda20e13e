/*
 * Component giving a side, direction and grip reference slots, and the digital input used as the
 * locomotion grip.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public interface ILocomotionReference : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	Chirality Side { get; }

	Slot DirectionReference { get; }

	Slot GripReference { get; }

	Digital LocomotionGrip { get; }
}
