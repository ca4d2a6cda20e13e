/*
 * Laser tool for userspace whose tip sits at the active controller's configured pointer offset;
 * each attached instance joins Userspace.Pointers.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(["Tools/Userspace"])]
public class UserspacePointer : Tool
{
    public override float3 LocalTip => ActiveHandler.Slot.LocalPointToSpace(in Userspace.GetControllerData(ActiveHandler.Side).pointOffset, Slot);

    public override bool UsesLaser => true;

    protected override void OnAttach()
    {
        Userspace.Pointers.Add(this);
    }
}
