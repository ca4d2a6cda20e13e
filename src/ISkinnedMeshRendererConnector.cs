/*
 * Skinned mesh renderer link that exposes its global computed bounds and a forced recalculation
 * flag.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface ISkinnedMeshRendererConnector
{
	BoundingBox GlobalComputedBounds { get; }

	bool ForceRecalcActive { get; }
}
