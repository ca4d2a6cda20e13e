#nullable disable

using System;
using Elements.Core;

namespace FenrefenEngine;

public abstract partial class LimbHapticPointMapper<T>
{
    /// <summary>
    /// Each free point of this limb's kind and side gets a sampler on the bone its PositionAlong
    /// falls on, that far along the bone, and out from it by the limb's radius there, turned
    /// AngleAround degrees about ForwardAxis from UpAxis (both in the bone's space).
    /// </summary>
    protected override void MapPoints(HapticManager manager, float totalLength, Span<float> boneLengths)
    {
        foreach (HapticPoint point in InputInterface.GetHapticPoints<T>())
        {
            if (IsMapped(point) || point.Position is not T position || position.Side != Side.Value || !manager.TryRegisterPoint(point, this))
            {
                continue;
            }
            int bone = MathX.Min(FindBoneIndex(MathX.Clamp01(position.PositionAlong), totalLength, boneLengths, out float lerp), boneLengths.Length - 1);
            Slot start = BoneChain[bone];
            float3 along = start.GlobalPointToLocal(BoneChain[bone + 1].GlobalPosition) * MathX.Clamp01(lerp);
            // The radius is in this mapper's space, like the bone lengths.
            float radius = start.GlobalScaleToLocal(Slot.LocalScaleToGlobal(Radius(position.PositionAlong)));
            float3 outward = floatQ.AxisAngle(ForwardAxis.Value, position.AngleAround) * UpAxis.Value.Normalized;
            CreateSampler(point, start).Slot.LocalPosition = along + outward * radius;
        }
        Side.WasChanged = false;
        UpAxis.WasChanged = false;
        ForwardAxis.WasChanged = false;
        ClearParametrizationChange();
    }
}
