/*
 * Reports one hand's interaction state: its side, readiness, activity, an empty-interaction flag,
 * a blend value, and the origin and target of its interaction ray.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public interface IHandTargetInfoSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void BeforeHandUpdate();

	Chirality HandSide { get; }

	bool IsHandReadyToInteract { get; }

	bool IsHandInteracting { get; }

	bool EmptyInteraction { get; }

	float InteractionLerp { get; }

	/// <summary>
	/// Nullable, so a source can supply no speed; OverrideHandPosition is nullable in the same way.
	/// </summary>
	float? InteractionTransitionSpeed { get; }

	float3 InteractionTargetPoint { get; }

	Slot InteractionTargetHit { get; }

	float3 InteractionOriginPoint { get; }

	float3 InteractionOriginDirection { get; }

	float3? OverrideHandPosition { get; }

	bool IsMovingTarget(Slot slot);
}
