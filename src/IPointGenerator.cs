/*
 * Component that generates a single point or fills a range of an array, optionally in a slot's
 * space and with a seed.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IPointGenerator : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	float3 GeneratePoint(Slot space = null);

	void GeneratePoints(float3[] points, int offset, int count, Slot space = null, int? seed = null);
}
