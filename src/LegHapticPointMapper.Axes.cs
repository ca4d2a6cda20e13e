#nullable disable
using System;
using Elements.Core;

namespace FenrefenEngine;

public partial class LegHapticPointMapper
{
    protected override bool ParametrizationChanged => UpperLegRadius.WasChanged || KneeRadius.WasChanged || AnkleRadius.WasChanged;

    /// <summary>
    /// Forward runs from the lower leg bone towards the ankle; up is the axis of that bone that
    /// faces most the way the user faces (the front of the leg).
    /// </summary>
    public override void EstimateAxes()
    {
        if (BoneChain.Count < 2)
        {
            throw new Exception("Needs at least 2 bones to estimate!");
        }
        Slot lowerLeg = BoneChain[BoneChain.Count - 2];
        float3 localForward = lowerLeg.GlobalPointToLocal(BoneChain[BoneChain.Count - 1].GlobalPosition);
        ForwardAxis.Value = lowerLeg.GetClosestAxis(in localForward);
        float3 front = lowerLeg.GlobalDirectionToLocal((Slot.ActiveUserRoot?.Slot ?? Slot).Forward);
        UpAxis.Value = lowerLeg.GetClosestAxis(in front);
    }
}
