/*
 * Chooses how gaussian splats are encoded and sorted: GetQualityDescriptor turns either the
 * hand-picked advanced formats or a preset into a GaussianSplatVariantDescriptor. The instance
 * overload picks the source and raises the preset to MinLocalQuality for locally owned splats,
 * then defers to the static preset table. ResetToDefault sets Medium quality and a 256 sort
 * budget, while OnAttach overwrites the preset and the sort budget from the reported VRAM size.
 * Setting values are tied to a device, since the default switches and the validity check both rely
 * on a DeviceIDSettingSwitchSource.
 */
using System.Collections.Generic;
using System.Linq;
using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine;
/// <summary>
/// Settings for Gaussian Splat quality.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("Graphics")]
[Category("Hidden")]
public class GaussianSplatQualitySettings : SettingComponent<GaussianSplatQualitySettings>
{
    /// <summary>
    /// Choose a preset for overall quality settings.
    /// </summary>
    [SettingProperty(null, null, null, false, 0L, null, nameof(AdvancedQuality), true)]
    public readonly Sync<GaussianSplatQualityPreset> QualityPreset;

    /// <summary>
    /// Minimum quality preset for gaussian splats loaded from a source known to be owned by the local user.
    /// </summary>
    [SettingProperty(null, null, null, false, 0L, null, nameof(AdvancedQuality), true)]
    public readonly Sync<GaussianSplatQualityPreset> MinLocalQuality;

    /// <summary>
    /// Override specific format settings, instead of using quality preset.
    /// </summary>
    [SettingProperty]
    public readonly Sync<bool> AdvancedQuality;

    /// <summary>
    /// The four format fields are only read by GetQualityDescriptor when AdvancedQuality is true;
    /// otherwise the preset table decides every format.
    /// </summary>
    [SettingProperty(null, null, null, false, 0L, null, nameof(AdvancedQuality), false)]
    public readonly Sync<GaussianVectorFormat> PositionFormat;

    [SettingProperty(null, null, null, false, 0L, null, nameof(AdvancedQuality), false)]
    public readonly Sync<GaussianVectorFormat> ScaleFormat;

    [SettingProperty(null, null, null, false, 0L, null, nameof(AdvancedQuality), false)]
    public readonly Sync<GaussianColorFormat> ColorFormat;

    [SettingProperty(null, null, null, false, 0L, null, nameof(AdvancedQuality), false)]
    public readonly Sync<GaussianSHFormat> SphericalHarmonicsFormat;

    /// <summary>
    /// Maximum amount of Mega Operations to dedicate to sorting gaussians per camera.
    /// Higher means more points are sorted per frame per camera, leading to more stable sorting and more gaussians being visible at once,
    /// but it will use more GPU time and VRAM.
    /// </summary>
    [SettingProperty]
    [Range(1f, 2048f, "0.00")]
    public readonly Sync<float> SortMegaOperationsPerCamera;

    public static List<SettingSwitchValue> GetDefaultSettingSwitches(World world)
    {
        // Ensures a device ID switch source exists in the world, so the returned switch list is
        // never empty.
        DeviceIDSettingSwitchSource switchSource = SettingSwitchSource.EnsureSettingSwitchSource<DeviceIDSettingSwitchSource>(world);
        return [switchSource.CurrentValue];
    }

    /// <summary>
    /// A switch set is accepted if it holds at least one device ID switch; an empty list is
    /// rejected.
    /// </summary>
    internal override bool IsValidSetOfSwitches(List<SettingSwitchValue> switches)
    {
        return switches.Any(s => s.source is DeviceIDSettingSwitchSource);
    }

    public GaussianSplatVariantDescriptor GetQualityDescriptor(bool isLocal, GaussianSplatMetadata metadata)
    {
        if (AdvancedQuality.Value)
        {
            // Rotation has no setting of its own, so advanced mode always uses
            // QuatSmallest3_10_10_10.
            return new GaussianSplatVariantDescriptor(
                EncodedPositionFormat: PositionFormat.Value,
                RotationFormat: GaussianRotationFormat.QuatSmallest3_10_10_10,
                EncodedScaleFormat: ScaleFormat.Value,
                EncodedColorFormat: ColorFormat.Value,
                EncodedSphericalHarmonicsFormat: SphericalHarmonicsFormat.Value
            );
        }

        GaussianSplatQualityPreset preset = QualityPreset.Value;
        // Minimum local quality only raises the preset, never lowers it, and compares by the
        // enum's underlying value; a non-local splat keeps QualityPreset as set.
        if (isLocal && preset < MinLocalQuality.Value)
        {
            preset = MinLocalQuality.Value;
        }

        return GetQualityDescriptor(preset);
    }

    /// <summary>
    /// Maps a preset to fixed formats; each step from VeryLow to High upgrades at least one of
    /// position, scale, color or spherical harmonics encoding, and all keep the same rotation
    /// format.
    /// </summary>
    public static GaussianSplatVariantDescriptor GetQualityDescriptor(GaussianSplatQualityPreset preset)
    {
        switch (preset)
        {
            case GaussianSplatQualityPreset.VeryLow:
            {
                return new GaussianSplatVariantDescriptor(
                    EncodedPositionFormat: GaussianVectorFormat.Norm11,
                    RotationFormat: GaussianRotationFormat.QuatSmallest3_10_10_10,
                    EncodedScaleFormat: GaussianVectorFormat.Norm6,
                    EncodedColorFormat: GaussianColorFormat.BC7,
                    EncodedSphericalHarmonicsFormat: GaussianSHFormat.Cluster8k
                );
            }
            case GaussianSplatQualityPreset.Low:
            {
                return new GaussianSplatVariantDescriptor(
                    EncodedPositionFormat: GaussianVectorFormat.Norm11,
                    RotationFormat: GaussianRotationFormat.QuatSmallest3_10_10_10,
                    EncodedScaleFormat: GaussianVectorFormat.Norm6,
                    EncodedColorFormat: GaussianColorFormat.Norm8x4,
                    EncodedSphericalHarmonicsFormat: GaussianSHFormat.Cluster32k
                );
            }
            case GaussianSplatQualityPreset.Medium:
            {
                return new GaussianSplatVariantDescriptor(
                    EncodedPositionFormat: GaussianVectorFormat.Norm11,
                    RotationFormat: GaussianRotationFormat.QuatSmallest3_10_10_10,
                    EncodedScaleFormat: GaussianVectorFormat.Norm11,
                    EncodedColorFormat: GaussianColorFormat.Norm8x4,
                    EncodedSphericalHarmonicsFormat: GaussianSHFormat.Norm11
                );
            }
            case GaussianSplatQualityPreset.High:
            {
                return new GaussianSplatVariantDescriptor(
                    EncodedPositionFormat: GaussianVectorFormat.Norm16,
                    RotationFormat: GaussianRotationFormat.QuatSmallest3_10_10_10,
                    EncodedScaleFormat: GaussianVectorFormat.Norm16,
                    EncodedColorFormat: GaussianColorFormat.Float16x4,
                    EncodedSphericalHarmonicsFormat: GaussianSHFormat.Float16
                );
            }
            // VeryHigh and any unlisted preset value fall through to a descriptor built with its
            // parameterless constructor.
            case GaussianSplatQualityPreset.VeryHigh:
            default:
            {
                return new GaussianSplatVariantDescriptor();
            }
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        ResetToDefault();
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        // Converts the reported VRAM byte count to GiB; for example, 8 GiB is above 6 and at most
        // 16, so the preset becomes Medium with a 256 sort budget.
        double systemMemoryGiB = Engine.SystemInfo.VRAMBytes / (1024.0 * 1024.0 * 1024.0);
        if (systemMemoryGiB <= 2)
        {
            // Two GiB or less gets the lowest preset and a quarter of the default sort budget.
            QualityPreset.Value = GaussianSplatQualityPreset.VeryLow;
            SortMegaOperationsPerCamera.Value = 64.0f;
        }
        else if (systemMemoryGiB <= 6)
        {
            QualityPreset.Value = GaussianSplatQualityPreset.Low;
            SortMegaOperationsPerCamera.Value = 128.0f;
        }
        else if (systemMemoryGiB <= 16)
        {
            QualityPreset.Value = GaussianSplatQualityPreset.Medium;
            SortMegaOperationsPerCamera.Value = 256.0f;
        }
        else
        {
            // Above 16 GiB moves the preset up to High but keeps the same 256 sort budget as
            // Medium.
            QualityPreset.Value = GaussianSplatQualityPreset.High;
            SortMegaOperationsPerCamera.Value = 256.0f;
        }
    }

    public override void ResetToDefault()
    {
        // Only the preset, sort budget and advanced format fields are reset here; the advanced
        // formats match the Medium preset's position, scale, color and harmonics choices.
        base.ResetToDefault();
        SortMegaOperationsPerCamera.Value = 256.0f;
        QualityPreset.Value = GaussianSplatQualityPreset.Medium;
        MinLocalQuality.Value = GaussianSplatQualityPreset.Medium;
        AdvancedQuality.Value = false;
        PositionFormat.Value = GaussianVectorFormat.Norm11;
        ScaleFormat.Value = GaussianVectorFormat.Norm11;
        ColorFormat.Value = GaussianColorFormat.Norm8x4;
        SphericalHarmonicsFormat.Value = GaussianSHFormat.Norm11;
    }
}
