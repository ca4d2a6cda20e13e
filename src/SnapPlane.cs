/*
 * Snaps points onto the plane through the slot's origin that is perpendicular to Normal, in local
 * space. It also gives a facing direction, an up direction, a center and a size, taken from the
 * slot and its bounding box.
 */
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category("Transform/Snapping")]
public partial class SnapPlane : Component, IPointSnappable, IUIInterface
{
    public readonly Sync<float3> Normal;

    public readonly SyncRef<Slot> SnapParent;

    Slot IPointSnappable.SnapParent => SnapParent.Target;

    public Slot SnappableOwnerRoot => this.Slot;

    /// <summary>
    /// The interface faces against the normal.
    /// </summary>
    public float3 UI_FacingDirection => Slot.LocalDirectionToGlobal(-Normal.Value);

    public float3 UI_UpDirection => Slot.Up;

    public float3 UI_Center => Slot.ComputeBoundingBox().Center;

    public float2 UI_Size => Slot.ComputeBoundingBox().Size.xy;

    protected override void OnAwake()
    {
        Normal.Value = float3.Forward;
    }

    public void Snap(float3 globalPoint, out float3? snappedPoint, out floatQ? snappedOrientation)
    {
        float3 localPoint = this.Slot.GlobalPointToLocal(in globalPoint);
        // Drops the part along the normal, so with normal (0,0,1) the local point (1,2,3) becomes
        // (1,2,0).
        localPoint = MathX.Reject(in localPoint, Normal.Value);
        snappedPoint = Slot.LocalPointToGlobal(in localPoint);
        // The result turns local up onto the normal, so it turns with the slot.
        snappedOrientation = Slot.LocalRotationToGlobal(floatQ.FromToRotation(float3.Up, Normal.Value));
    }
}
