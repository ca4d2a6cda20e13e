/*
 * Fades haptic intensity over the time since the sampler's impact, measured from either its global
 * impact time or its own. Intensity goes from StartIntensity at StartTime to EndIntensity at
 * EndTime, eased by Power.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class ImpactTimeHapticFilter : HapticFilter
{
    public readonly Sync<bool> UseGlobalTime;
    [Range(0f, 5f, "0.00")]
    public readonly Sync<float> StartTime;
    [Range(0f, 5f, "0.00")]
    public readonly Sync<float> EndTime;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> StartIntensity;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> EndIntensity;
    [Range(0.1f, 4, "0.00")]
    public readonly Sync<float> Power;

    protected override void OnAwake()
    {
        base.OnAwake();
        UseGlobalTime.Value = true;
        EndTime.Value = 1;
        StartIntensity.Value = 1;
        EndIntensity.Value = 0;
        Power.Value = 1;
    }

    public override float ComputeIntensity(HapticSampler sampler)
    {
        DateTime initialTime = UseGlobalTime.Value ? sampler.InitialGlobalImpactTime : sampler.InitialImpactTime;
        // Elapsed time is UtcNow minus the impact time, so both impact times are compared as UTC.
        float currentTime = (float)(DateTime.UtcNow - initialTime).TotalSeconds;
        float f = MathX.Clamp01(MathX.InverseLerp(StartTime, EndTime, currentTime));
        f = MathX.Pow(f, Power);
        // With the defaults, 0.25 s after impact gives f = 0.25 and intensity 0.75; from 1 s on it
        // stays 0.
        return MathX.Lerp(StartIntensity, EndIntensity, f);
    }
}
