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
}
