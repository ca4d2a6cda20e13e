/*
 * Weights haptic intensity by position within a cylinder around the local Y axis. One factor comes
 * from the distance to the axis in the XZ plane, and another from the distance above or below the
 * centre plane. Each factor is eased by its own power, and the two are multiplied. OnAttach sizes
 * the falloff to a CylinderCollider on the same slot when one exists.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public class CylindricalDistanceHapticFilter : HapticFilter
{
    [Range(0, 8, "0.00")]
    public readonly Sync<float> StartRadius;
    [Range(0, 8, "0.00")]
    public readonly Sync<float> EndRadius;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> StartRadiusIntensity;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> EndRadiusIntensity;
    [Range(0.1f, 4, "0.00")]
    public readonly Sync<float> RadiusPower;
    [Range(0, 8, "0.00")]
    public readonly Sync<float> StartAxisOffset;
    [Range(0, 8, "0.00")]
    public readonly Sync<float> EndAxisOffset;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> StartAxisIntensity;
    [Range(0, 1, "0.00")]
    public readonly Sync<float> EndAxisIntensity;
    [Range(0.1f, 4, "0.00")]
    public readonly Sync<float> AxisPower;

    protected override void OnAwake()
    {
        base.OnAwake();
        EndRadius.Value = 0.5f;
        StartRadiusIntensity.Value = 1;
        EndRadiusIntensity.Value = 1;
        RadiusPower.Value = 1;
        StartAxisIntensity.Value = 1;
        EndAxisIntensity.Value = 1;
        EndAxisOffset.Value = 0.5f;
        AxisPower.Value = 1;
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        CylinderCollider collider = base.Slot.GetComponent<CylinderCollider>();
        if (collider != null)
        {
            EndRadius.Value = collider.Radius.Value;
            // The height is halved because the axis offset is measured from the centre as |y|; a
            // collider 1 tall gives EndAxisOffset 0.5.
            EndAxisOffset.Value = collider.Height.Value * 0.5f;
        }
    }

    public override float ComputeIntensity(HapticSampler sampler)
    {
        float r = sampler.LocalPosition.x_z.Magnitude;
        float f1 = MathX.Clamp01(MathX.FilterInvalid(MathX.InverseLerp(StartRadius, EndRadius, r), 0));
        f1 = MathX.Pow(f1, RadiusPower);
        float y = MathX.Abs(sampler.LocalPosition.y);
        float f2 = MathX.Clamp01(MathX.FilterInvalid(MathX.InverseLerp(StartAxisOffset, EndAxisOffset, y), 0));
        f2 = MathX.Pow(f2, AxisPower);

        // Both factors are already clamped to 0..1, so the unclamped lerp stays between the two
        // intensities.
        float radiusIntensity = MathX.LerpUnclamped(StartRadiusIntensity, EndRadiusIntensity, f1);
        float verticalIntensity = MathX.LerpUnclamped(StartAxisIntensity, EndAxisIntensity, f2);

        // With the defaults every intensity is 1, so the product is 1 everywhere until a start or
        // end intensity is changed.
        return radiusIntensity * verticalIntensity;
    }
}
