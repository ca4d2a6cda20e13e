/*
 * Component that snaps a global point to an optional snapped point and orientation, and names its
 * snap parent and owner root.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IPointSnappable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	void Snap(float3 globalPoint, out float3? snappedPoint, out floatQ? snappedOrientation);

    Slot SnapParent { get; }

    Slot SnappableOwnerRoot { get; }
}
