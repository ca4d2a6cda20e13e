/*
 * Maps the input's controller haptic points for one side onto this mapper. Each point that is not
 * yet mapped, matches Side and is accepted by the manager gets a sampler. Changing Side triggers a
 * rebuild, and the flag is cleared once mapping is done.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class ControllerHapticPointMapper : HapticPointMapper
{
    public readonly Sync<Chirality> Side;

    protected override void OnChanges()
    {
        base.OnChanges();

        if (Side.WasChanged)
        {
            RebuildMapping();
        }
    }

    protected override void MapPoints(HapticManager manager)
    {
        foreach (HapticPoint point in this.InputInterface.GetHapticPoints<ControllerHapticPosition>())
        {
            if (IsMapped(point))
            {
                continue;
            }

            if (point.Position is not ControllerHapticPosition position)
            {
                continue;
            }

            if (position.Side != Side.Value)
            {
                continue;
            }

            if (!manager.TryRegisterPoint(point, this))
            {
                continue;
            }

            CreateSampler(point);
        }

        Side.WasChanged = false;
    }
}
