/*
 * Torso mapper over a bone chain with widths and front/back offsets; any change to these or to the
 * chain's parameters rebuilds the mapping.
 */
#nullable disable

namespace FenrefenEngine;

public partial class TorsoHapticPointMapper : BoneChainHapticPointMapper
{
    public readonly Sync<float> LowerWidth;

    public readonly Sync<float> UpperWidth;

    public readonly Sync<float> FrontOffset;

    public readonly Sync<float> BackOffset;

    protected override void OnAwake()
    {
        base.OnAwake();
        LowerWidth.Value = 0.2f;
        UpperWidth.Value = 0.25f;
        FrontOffset.Value = 0.1f;
        BackOffset.Value = 0.05f;
        // Trims the mapped span of the chain to between 0.1 and 0.95 by default.
        NormalizedStart.Value = 0.1f;
        NormalizedEnd.Value = 0.95f;
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        if (ParameterizationChanged || LowerWidth.WasChanged || UpperWidth.WasChanged || FrontOffset.WasChanged || BackOffset.WasChanged)
        {
            RebuildMapping();
        }
    }
}
