/*
 * Specializes a limb haptic mapper for arms. The radius is one synced hand radius, the same at
 * every position along the limb. A change to that radius counts as the parametrization change, and
 * the override clears it. EstimateAxes derives the forward axis from the last two bones of the
 * chain. It derives the up axis from a hand poser under the last bone when one exists.
 */
using System;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

public class ArmHapticPointMapper : LimbHapticPointMapper<ArmHapticPosition>
{
    public readonly Sync<float> HandRadius;

    protected override bool ParametrizationChanged => HandRadius.WasChanged;

    protected override float Radius(float positionalong)
    {
        return HandRadius.Value;
    }

    protected override void ClearParametrizationChange()
    {
        HandRadius.WasChanged = false;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        HandRadius.Value = 0.04f;
    }

    public override void EstimateAxes()
    {
        if (BoneChain.Count < 2)
        {
            throw new Exception("Needs at least 2 bones to estimate!");
        }

        // lastBone is the second-to-last entry, and both axes are expressed in its local space;
        // for bones A, B, C, forward is C's position as seen from B.
        Slot lastBone = BoneChain[BoneChain.Count - 2];

        float3 localForward = lastBone.GlobalPointToLocal(BoneChain[BoneChain.Count - 1].GlobalPosition);

        localForward = SlotPositioning.GetClosestAxis(BoneChain[BoneChain.Count - 2], localForward);

        ForwardAxis.Value = localForward;

        // Without a HandPoser, UpAxis keeps whatever value it already had.
        HandPoser handPoser = BoneChain[BoneChain.Count - 1].GetComponentInChildren<HandPoser>();

        if (handPoser is not null)
        {
            Slot handSlot = handPoser.CurrentHandRoot;

            float3 handUp = handSlot.LocalDirectionToGlobal(handPoser.HandUp.Value);

            handUp = BoneChain[BoneChain.Count - 2].GlobalDirectionToLocal(handUp);

            handUp = SlotPositioning.GetClosestAxis(BoneChain[BoneChain.Count - 2], handUp);

            UpAxis.Value = handUp;
        }
    }
}
