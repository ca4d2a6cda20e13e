/*
 * When attached, creates a child slot named Overlay with an OverlayLayer and keeps a synced
 * reference to it, so other code can reach it through OverlayRoot.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Userspace")]
[GloballyRegistered]
public class OverlayManager : Component
{
    protected readonly SyncRef<Slot> _overlayRoot;

    public Slot OverlayRoot => _overlayRoot.Target;

    protected override void OnAwake()
    {
    }

    protected override void OnAttach()
    {
        var locationoverlay = Slot.AddSlot("Overlay");

        locationoverlay.AttachComponent<OverlayLayer>();

        _overlayRoot.Target = locationoverlay;
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
    }
}
