/*
 * Ignores the given point and always returns the slot's own global position and rotation, so every
 * snap lands on this single spot.
 */
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category("Transform/Snapping")]
public class SnapPoint : Component, IPointSnappable
{
    public readonly SyncRef<Slot> SnapParent;

    public Slot SnappableOwnerRoot => this.Slot;

    Slot IPointSnappable.SnapParent => SnapParent.Target;

    public void Snap(float3 globalPoint, out float3? snappedPoint, out floatQ? snappedOrientation)
    {
        snappedPoint = Slot.GlobalPosition;
        snappedOrientation = Slot.GlobalRotation;
    }
}
