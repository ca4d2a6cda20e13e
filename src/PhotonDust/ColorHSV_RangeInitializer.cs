/*
 * Copies six hue, saturation and value bounds onto the native HSV range module.
 */
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class ColorHSV_RangeInitializer : ParticleSystemModule<global::PhotonDust.ColorHSV_RangeInitializer>
{
    /// <summary>
    /// This limits editing to 0 to 1 with two decimals, and the same attribute is on every bound
    /// below.
    /// </summary>
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> HueMin;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> HueMax;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> SaturationMin;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> SaturationMax;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> ValueMin;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> ValueMax;

    protected override void OnAwake()
    {
        base.OnAwake();
        // The maximums start at 1 and the minimums keep the float default of 0, so each range
        // starts as the full 0 to 1 span.
        HueMax.Value = 1f;
        SaturationMax.Value = 1f;
        ValueMax.Value = 1f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ColorHSV_RangeInitializer> manager)
    {
        // Each Sync<float> converts implicitly to its float value when it is assigned.
        manager.NativeModule.HueMin = HueMin;
        manager.NativeModule.HueMax = HueMax;
        manager.NativeModule.SaturationMin = SaturationMin;
        manager.NativeModule.SaturationMax = SaturationMax;
        manager.NativeModule.ValueMin = ValueMin;
        manager.NativeModule.ValueMax = ValueMax;
    }
}
