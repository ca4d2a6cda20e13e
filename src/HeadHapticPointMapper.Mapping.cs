#nullable disable
using Elements.Core;

namespace FenrefenEngine;

public partial class HeadHapticPointMapper
{
    /// <summary>
    /// Each free head point gets a sampler on the ellipsoid of HeadSize around HeadCenter (in this
    /// slot's space), where its direction leaves it.
    /// </summary>
    protected override void MapPoints(HapticManager manager)
    {
        foreach (HapticPoint point in InputInterface.GetHapticPoints<HeadHapticPosition>())
        {
            if (IsMapped(point) || point.Position is not HeadHapticPosition position || !manager.TryRegisterPoint(point, this))
            {
                continue;
            }
            float3 direction = position.Direction.Normalized;
            CreateSampler(point).Slot.LocalPosition = HeadCenter.Value + direction * HeadSize.Value * 0.5f;
        }
        HeadSize.WasChanged = false;
        HeadCenter.WasChanged = false;
    }
}
