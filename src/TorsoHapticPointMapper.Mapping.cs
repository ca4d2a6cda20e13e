#nullable disable
using System;
using Elements.Core;

namespace FenrefenEngine;

public partial class TorsoHapticPointMapper
{
    /// <summary>
    /// Each free torso point gets a sampler on the spine bone its height falls on, pushed out to
    /// the torso's surface: sideways by half the width there (LowerWidth at the bottom to
    /// UpperWidth at the top), forwards by FrontOffset or backwards by BackOffset, with this slot's
    /// right and forward as the torso's.
    /// </summary>
    protected override void MapPoints(HapticManager manager, float totalLength, Span<float> boneLengths)
    {
        foreach (HapticPoint point in InputInterface.GetHapticPoints<TorsoHapticPosition>())
        {
            if (IsMapped(point) || point.Position is not TorsoHapticPosition position || !manager.TryRegisterPoint(point, this))
            {
                continue;
            }
            float along = MathX.Clamp01(position.PositionAlong);
            int bone = MathX.Min(FindBoneIndex(along, totalLength, boneLengths, out float lerp), boneLengths.Length - 1);
            Slot start = BoneChain[bone];
            float angle = position.AngleAround * MathX.Deg2Rad;
            float side = MathX.Sin(angle) * MathX.Lerp(LowerWidth.Value, UpperWidth.Value, along) * 0.5f;
            float depth = MathX.Cos(angle);
            depth *= depth >= 0f ? FrontOffset.Value : BackOffset.Value;
            float3 outward = Slot.LocalDirectionToGlobal(new float3(side, 0f, depth));
            float3 surface = MathX.Lerp(start.GlobalPosition, BoneChain[bone + 1].GlobalPosition, MathX.Clamp01(lerp)) + outward;
            CreateSampler(point, start).Slot.LocalPosition = start.GlobalPointToLocal(in surface);
        }
        LowerWidth.WasChanged = false;
        UpperWidth.WasChanged = false;
        FrontOffset.WasChanged = false;
        BackOffset.WasChanged = false;
    }
}
