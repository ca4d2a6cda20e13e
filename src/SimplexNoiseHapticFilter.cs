/*
 * Modulates haptic intensity with 3D simplex noise sampled at the sampler's local position. This
 * gives a texture that varies through space.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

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

        // MinValue keeps its default of 0, so by default the output spans 0..1.
        NoiseScale.Value = float3.One;
        MaxValue.Value = 1;
    }

    /// <summary>
    /// The noise at the sampler's position in the volume (scaled, then offset), from -1..1 onto
    /// MinValue..MaxValue.
    /// </summary>
    public override float ComputeIntensity(HapticSampler sampler)
    {
        float3 position = sampler.LocalPosition * NoiseScale.Value + NoiseOffset.Value;
        // The clamp holds the remapped value in 0..1 even if the noise leaves -1..1; noise of -1
        // gives MinValue and +1 gives MaxValue.
        float noise = MathX.Clamp01(MathX.SimplexNoise(in position) * 0.5f + 0.5f);
        return MathX.Lerp(MinValue.Value, MaxValue.Value, noise);
    }
}
