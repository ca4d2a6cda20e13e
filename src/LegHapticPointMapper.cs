/*
 * Defines the leg's radius profile as a taper from upper leg through knee to ankle, with default
 * radii set on awake.
 */
#nullable disable
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class LegHapticPointMapper : LimbHapticPointMapper<LegHapticPosition>
{
    public readonly Sync<float> UpperLegRadius;

    public readonly Sync<float> KneeRadius;

    public readonly Sync<float> AnkleRadius;

    protected override void ClearParametrizationChange()
    {
        UpperLegRadius.WasChanged = false;
        KneeRadius.WasChanged = false;
        AnkleRadius.WasChanged = false;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        AnkleRadius.Value = 0.05f;
        KneeRadius.Value = 0.075f;
        UpperLegRadius.Value = 0.1f;
    }

    protected override float Radius(float positionAlong)
    {
        if (positionAlong < 0.5f)
        {
            // With defaults, 0.25 maps to halfway between 0.1 and 0.075, giving 0.0875; 0.75 gives
            // 0.0625, and values outside 0 to 1 extrapolate.
            return MathX.LerpUnclamped(UpperLegRadius, KneeRadius, (positionAlong * 2f));
        }

        return MathX.LerpUnclamped(KneeRadius, AnkleRadius, (positionAlong - 0.5f) * 2f);
    }
}
