/*
 * Declares contracts for anchoring a user to a component, for filtering which users may be
 * anchored, for building an avatar onto a user root, and for reading finger poses by body node or
 * by hand.
 */
using Elements.Core;
using Elements.Quantity;
using Renderite.Shared;
using System.Collections.Generic;

namespace FenrefenEngine;

public interface IAvatarAnchor : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool Highlight { get; set; }

	bool IsOccupied { get; }

	User AnchoredUser { get; }

	void Anchor(User user);

	void Release();
}

public interface IAvatarAnchorUserFilter : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool CanAnchor(User user);
}

public interface IAvatarBuilder
{
	void BuildAvatar(UserRoot user);
}

public interface IFingerPoseSource
{
	bool TracksMetacarpals { get; }

	bool AreFingersTracking(Chirality chirality);

	void GetFingerData(BodyNode node, out float3 position, out floatQ rotation);

	/// <summary>
	/// The Try form returns a bool, so a caller can tell whether the out position and rotation hold
	/// data for that node.
	/// </summary>
	bool TryGetFingerData(BodyNode node, out float3 position, out floatQ rotation);

	/// <summary>
	/// Fills the positions and rotations lists for the nodes in the nodes list; the next overload
	/// picks the nodes by hand side instead.
	/// </summary>
	void GetFingerData(List<BodyNode> nodes, List<float3> positions, List<floatQ> rotations);

	void GetFingerData(Chirality chirality, List<float3> positions, List<floatQ> rotations);
}
