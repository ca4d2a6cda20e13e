/*
 * Declares bounding box access in local and global space, plus async exact bounds computed in the
 * space of a given slot.
 */
using Elements.Core;
using Elements.Data;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

public interface IBounded : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool HasBoundingBox { get; }

	bool IsBoundingBoxAvailable { get; }

	BoundingBox GlobalBoundingBox { get; }

	BoundingBox LocalBoundingBox { get; }

	Task<BoundingBox> ComputeExactBounds(Slot space);

	/// <summary>
	/// Calls point for each bounded point, in the given slot's space, and completes as a Task.
	/// </summary>
	Task ForeachExactBoundedPoint(Slot space, Action<float3> point);
}
