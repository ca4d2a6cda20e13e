using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Scales intensity by how fast the sampler moves through the volume: StartIntensity at
/// StartVelocity or slower, EndIntensity at EndVelocity or faster (meters per second).
/// </summary>
public class VelocityHapticFilter : HapticFilter
{
    [Range(0f, 5f, "0.00")]
    public readonly Sync<float> StartVelocity;
    [Range(0f, 5f, "0.00")]
    public readonly Sync<float> EndVelocity;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> StartIntensity;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> EndIntensity;
    [Range(0.1f, 4, "0.00")]
    public readonly Sync<float> Power;

    private sealed class Motion
    {
        public float3 position;

        public DateTime time;

        public float speed;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        EndVelocity.Value = 1;
        EndIntensity.Value = 1;
        Power.Value = 1;
    }

    public override float ComputeIntensity(HapticSampler sampler)
    {
        // The speed comes from the sampler's last two positions; it is kept until a newer
        // position arrives.
        Motion motion = (Motion)sampler.CustomData.GetOrAdd(this, (object _) => new Motion { position = sampler.LocalPosition, time = sampler.PositionTime });
        lock (motion)
        {
            double seconds = (sampler.PositionTime - motion.time).TotalSeconds;
            if (seconds > 0.0)
            {
                motion.speed = MathX.Distance(sampler.LocalPosition, motion.position) / (float)seconds;
                motion.position = sampler.LocalPosition;
                motion.time = sampler.PositionTime;
            }
            float f = MathX.Clamp01(MathX.InverseLerp(StartVelocity, EndVelocity, motion.speed));
            return MathX.Lerp(StartIntensity, EndIntensity, MathX.Pow(f, Power));
        }
    }
}
