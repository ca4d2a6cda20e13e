/*
 * Locomotion component that a controller activates, with the previous module passed in, and later
 * deactivates; its Update returns a collider, and it reports grip use per side and whether scaling
 * and crouching are allowed.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public interface ILocomotionModule : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	LocomotionController CurrentController { get; }

	void ActivateModule(LocomotionController controller, ILocomotionModule previousModule);

	void DeactivateModule();

	void SetInputsActive(bool active);

	ICollider Update();

	bool UsingGrip(Chirality node);

	bool CanScale { get; }

	bool CanCrouch { get; }

    float3 MovementDelta { get; }

    /// <summary>
    /// Display metadata for the module: a localized name and description, an icon and a color; the
    /// archetype is nullable.
    /// </summary>
    LocaleString LocomotionName { get; }

	LocaleString LocomotionDescription { get; }

	IAssetProvider<ITexture2D> LocomotionIcon { get; }

	colorX LocomotionColor { get; }

	LocomotionArchetype? LocomotionArchetype { get; }
}
