/*
 * Component offering an optional neck offset, together with an integer priority.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface INeckOffsetSource : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	int NeckOffsetPriority { get; }

	float3? NeckOffset { get; }

}
