using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Filter holding simplex noise settings: NoiseScale and NoiseOffset, with output between MinValue
/// and MaxValue.
/// </summary>
public class SimplexNoiseHapticFilter : HapticFilter
{
    public readonly Sync<float3> NoiseScale;
    public readonly Sync<float3> NoiseOffset;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> MinValue;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> MaxValue;

    protected override void OnAwake()
    {
        base.OnAwake();

        NoiseScale.Value = float3.One;
        MaxValue.Value = 1;
    }
}
