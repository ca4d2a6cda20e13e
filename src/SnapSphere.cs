using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category("Transform/Snapping")]
public partial class SnapSphere : Component, IPointSnappable
{
    /// <summary>
    /// Defaults to 0.5 on awake.
    /// </summary>
    public readonly Sync<float> Radius;

    public readonly SyncRef<Slot> SnapParent;

    public Slot SnappableOwnerRoot => this.Slot;

    Slot IPointSnappable.SnapParent => SnapParent.Target;

    protected override void OnAwake()
    {
        Radius.Value = 0.5f;
    }

    /// <summary>
    /// The nearest point on the sphere's surface (straight out from its center), turned so its up
    /// points away from the center; a point at the very center snaps to the front.
    /// </summary>
    public void Snap(float3 globalPoint, out float3? snappedPoint, out floatQ? snappedOrientation)
    {
        float3 direction = Slot.GlobalPointToLocal(in globalPoint);
        direction = direction.SqrMagnitude > 0f ? direction.Normalized : float3.Forward;
        float3 localPoint = direction * Radius.Value;
        snappedPoint = Slot.LocalPointToGlobal(in localPoint);
        snappedOrientation = Slot.LocalRotationToGlobal(floatQ.FromToRotation(float3.Up, direction));
    }
}
