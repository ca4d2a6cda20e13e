/*
 * Rebuilds the head mapping when HeadSize or HeadCenter changes, and while ShowDebugVisuals is on
 * keeps a yellow translucent sphere that follows both values.
 */
#nullable disable
using Elements.Core;

namespace FenrefenEngine;

public partial class HeadHapticPointMapper : HapticPointMapper
{
    public readonly Sync<float3> HeadSize;

    public readonly Sync<float3> HeadCenter;

    protected readonly SlotCleanupRef<Slot> _debugVisual;

    protected override void OnChanges()
    {
        base.OnChanges();

        if (HeadSize.WasChanged || HeadCenter.WasChanged)
        {
            RebuildMapping();
        }

        if (ShowDebugVisuals.Value)
        {
            if (_debugVisual.Target == null)
            {
                var debugSlot = Slot.AddSlot("DebugVisual");
                debugSlot.PersistentSelf = false;

                var material = debugSlot.AttachComponent<OverlayFresnelMaterial>();
                DebugManager.SetupDebugMaterial(material);
                GizmoHelper.SetMaterialColor(material, colorX.Yellow.SetA(0.53f));

                // Radius 0.5 scaled by HeadSize makes the sphere's extent match HeadSize per axis,
                // e.g. a size of 0.2 gives radius 0.1, diameter 0.2.
                var mesh = SlotMeshes.AttachSphere(debugSlot, 0.5f, material);
                debugSlot.Position_Field.DriveFrom(HeadCenter);
                debugSlot.Scale_Field.DriveFrom(HeadSize);

                _debugVisual.Target = debugSlot;
            }
        }
        else
        {
            _debugVisual.Target?.Destroy();
        }
    }
}
