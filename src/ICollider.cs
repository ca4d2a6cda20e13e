/*
 * Declares the collider contracts: contact events with matching Run methods, collider flags and
 * types, and an owner that tracks changes and adjusts physics data. The owner's changed flags pair
 * with Clear methods, and its Postprocess methods take values by ref so edits reach the caller;
 * inertia uses BepuPhysics BodyInertia.
 */
using BepuPhysics;
using Elements.Core;
using Elements.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

[DataModelType]
public interface ICollidable
{
	event ContactEvent ContactStart;

	event ContactEvent ContactStay;

	event ContactEvent ContactEnd;

	/// <summary>
	/// Each Run method pairs with the event of the same phase and takes the other collider.
	/// </summary>
	void RunContactStart(ICollider other);

	void RunContactStay(ICollider other);

	void RunContactEnd(ICollider other);
}

public interface ICollider : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ICollidable, IBounded
{
	bool CharacterCollider { get; }

	bool CollidesWithCharacters { get; }

	bool IgnoreRaycasts { get; }

	ColliderType ColliderType { get; }

	/// <summary>
	/// ColliderType and RegisteredType are separate members, so the current type can differ from
	/// the one that is registered.
	/// </summary>
	ColliderType RegisteredType { get; }

	IColliderOwner ColliderOwner { get; }
}

public interface IColliderOwner
{
	bool Kinematic { get; }

	bool ShouldBeActive(Collider collider);

	bool ShapeChanged { get; }

	bool MetadataChanged { get; }

	bool EntityChanged { get; }

	bool ListenToTransformChanges { get; }

	bool ListenToScaleChanges { get; }

	/// <summary>
	/// Each Clear method pairs with the Changed flag of the same name.
	/// </summary>
	void ClearShapeChanged();

	void ClearMetadataChanged();

	void ClearEntityChanged();

	PhysicsScalingMode MassScaling { get; }

	void PostprocessBoundsOffset(ref float3 offset);

	void PostprocessInertia(ref BodyInertia inertia);

	/// <summary>
	/// Contact and response masks are single bytes, so each holds eight bits.
	/// </summary>
	void PostprocessContactMask(ref byte mask);

	void PostprocessResponseMask(ref byte mask);

	void EntityRegistered(Collider collider);

	void EntityUnregistered(Collider collider);
}
