using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Writes a per-voxel color derived from each voxel's UVW coordinate within the 3D texture,
/// using configurable offset/multiplier parameters; useful for debugging spatial mapping and volume shaders.
/// </summary>
public partial class UVW_ProceduralTexture3D : ProceduralTexture3D
{
    /// <summary>Offset used when deriving each voxel's color from its UVW.</summary>
    public readonly Sync<float3> ValueOffset;

    /// <summary>Per-axis multiplier used when deriving each voxel's color from its UVW.</summary>
    public readonly Sync<float3> ValueMultiplier;

    private float3 _valueOffset;

    private float3 _valueMultiply;

    /// <summary>Initialize defaults: linear color profile and unit multiplier for neutral sampling.</summary>
    protected override void OnAwake()
    {
        base.OnAwake();
        // Linear is the default so UVW-derived values are stored without an sRGB conversion
        // shifting them.
        Profile.Value = ColorProfile.Linear;
        ValueMultiplier.Value = float3.One;
    }

    /// <summary>Snapshot offset and multiplier into the texture update context for the current frame.</summary>
    protected override void PrepareAssetUpdateData()
    {
        // Unlike the other generators this does not call the base preparation, so anything the
        // base snapshots is skipped here.
        _valueOffset = ValueOffset;
        _valueMultiply = ValueMultiplier;
    }

    /// <summary>Fill the volume bitmap with per-voxel colors derived from each voxel's UVW.</summary>
    protected override void UpdateTextureData(Bitmap3D tex3D)
    {
        tex3D.ForEachPixelUVW(ComputeVoxelColor);
    }

    // The voxel's UVW, offset then scaled per axis, as RGB with full alpha.
    private color ComputeVoxelColor(float3 uvw)
    {
        return new color((uvw + _valueOffset) * _valueMultiply, 1f);
    }

    /// <summary>No extra resources to release beyond base behavior since the texture is regenerated from parameters each update.</summary>
    protected override void ClearTextureData()
    {
    }
}
