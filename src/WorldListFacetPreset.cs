/*
 * Preset at version 10 with a 1024×512 default size that can shrink to 256×256. Its only sync
 * members are the three base component members.
 */
using System;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class WorldListFacetPreset : FacetPreset
{
    public override int Version => 10;

    protected override float2 MinSize => new float2(256, 256);

    protected override float2 DefaultSize => new float2(1024, 512);

    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
    }

    public override ISyncMember GetSyncMember(int index)
    {
        switch (index)
        {
            // Indices 0 to 2 are the component's base members; any other index throws.
            case 0: return persistent;
            case 1: return updateOrder;
            case 2: return EnabledField;
            default: throw new ArgumentOutOfRangeException();
        }
    }
}
