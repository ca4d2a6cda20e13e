/*
 * Declares an animation track that names a node, a component and a property, and writes its value
 * at a given time into a field.
 */
using Elements.Assets;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

public interface IAnimationTrack : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	string Node { get; set; }

	string Component { get; set; }

	string Property { get; set; }

	/// <summary>
	/// Writes the track's value at the given time into target and returns a bool.
	/// </summary>
	bool Set(IField target, float time);
}
