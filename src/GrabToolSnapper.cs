using Elements.Data;
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Interaction")]
[OldTypeName("FenrefenEngine.GrabTooltipSnapper", null)]
public class GrabToolSnapper : Component, IGrabEventReceiver
{
    /// <summary>
    /// Snap offset; OnReleased does nothing here.
    /// </summary>
    public readonly Sync<float3> Offset;

    /// <summary>
    /// Snaps the grabbed object into the hand: turned as the hand and placed so its Offset point
    /// (in its own space) sits where the hand holds.
    /// </summary>
    public void OnGrabbed(IGrabbable grabbable)
    {
        Slot held = grabbable.Slot;
        if (held.Parent == null || held.Parent != grabbable.Grabber?.HolderSlot)
        {
            return;
        }
        held.LocalRotation = floatQ.Identity;
        held.LocalPosition = -(Offset.Value * held.LocalScale);
    }

    public void OnReleased(IGrabbable grabbable)
    {
    }
}
