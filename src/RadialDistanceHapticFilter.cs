/*
 * Fades haptic intensity with distance from the volume's local origin, from StartIntensity at
 * StartRadius to EndIntensity at EndRadius, eased by Power. OnAttach uses the radius of a
 * SphereCollider on the same slot as EndRadius.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class RadialDistanceHapticFilter : HapticFilter
{
    [Range(0, 8, "0.00")]
    public readonly Sync<float> StartRadius;
    [Range(0, 8, "0.00")]
    public readonly Sync<float> EndRadius;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> StartIntensity;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> EndIntensity;
    [Range(0.1f, 4, "0.00")]
    public readonly Sync<float> Power;

    protected override void OnAwake()
    {
        base.OnAwake();
        EndRadius.Value = 0.5f;
        StartIntensity.Value = 1;
        EndIntensity.Value = 0;
        Power.Value = 1;
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        SphereCollider collider = base.Slot.GetComponent<SphereCollider>();
        if (collider != null)
        {
            EndRadius.Value = collider.Radius.Value;
        }
    }

    public override float ComputeIntensity(HapticSampler sampler)
    {
        float distance = sampler.LocalPosition.Magnitude;
        float f = MathX.Clamp01(MathX.FilterInvalid(MathX.InverseLerp(StartRadius, EndRadius, distance), 0));
        f = MathX.Pow(f, Power);
        // With the defaults, a sample 0.25 from the centre gives f = 0.5 and intensity 0.5, and
        // beyond 0.5 the result is 0. With Power 0.5, f = 0.25 becomes 0.5, so the falloff comes
        // sooner.
        return MathX.LerpUnclamped(StartIntensity, EndIntensity, f);
    }
}
