/*
 * Scales haptic intensity by how far the sample lies along an axis in the volume's local space. It
 * blends from StartIntensity at StartDistance to EndIntensity at EndDistance, eased by Power.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class AxisDistanceHapticFilter : HapticFilter
{
    public readonly Sync<float3> Axis;
    public readonly Sync<float> StartDistance;
    public readonly Sync<float> EndDistance;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> StartIntensity;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> EndIntensity;
    [Range(0.1f, 4, "0.00")]
    public readonly Sync<float> Power;

    protected override void OnAwake()
    {
        base.OnAwake();
        Axis.Value = float3.Up;
        StartDistance.Value = -0.5f;
        EndDistance.Value = 0.5f;
        StartIntensity.Value = 1;
        EndIntensity.Value = 0;
        Power.Value = 1;
    }

    public override float ComputeIntensity(HapticSampler sampler)
    {
        // Axis is not normalized, so an axis longer than 1 stretches every measured distance by
        // its length.
        float distance = MathX.Dot(sampler.LocalPosition, Axis.Value);
        float f = MathX.Clamp01(MathX.InverseLerp(StartDistance, EndDistance, distance));
        f = MathX.Pow(f, Power);
        // With the defaults, a sample at the origin gives f = 0.5 and intensity 0.5.
        return MathX.Lerp(StartIntensity, EndIntensity, f);
    }
}
