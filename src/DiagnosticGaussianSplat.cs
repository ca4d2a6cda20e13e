/*
 * Builds a Gaussian splat cloud from a synced list of entries. Each entry carries a position,
 * rotation, scale, alpha and L3 spherical harmonic colors in a chosen color profile.
 * PrepareAssetUpdateData copies the list into a pooled list. UpdateGaussianSplatData sizes the
 * cloud to match, writes each splat, converts each color coefficient to sRGB float pixels, and
 * returns the list to the pool, so each update needs its own prepare.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System.Collections.Generic;

namespace FenrefenEngine;

public class DiagnosticGaussianSplat : ProceduralGaussianSplat
{
    public readonly Sync<ColorProfile> SplatColorProfile;
    public readonly SyncList<SplatData> Splats;

    private List<SplatData> _cachedData;
    private ColorProfile _colorProfile;

    /// <summary>
    /// The polynomial profile color type determines which color data layout the cloud allocates for
    /// the harmonic coefficients written below.
    /// </summary>
    protected override GaussianColorType ColorType => GaussianColorType.PolynomialProfile;

    protected override void PrepareAssetUpdateData()
    {
        base.PrepareAssetUpdateData();
        _colorProfile = SplatColorProfile;
        // The list is borrowed here and returned at the end of UpdateGaussianSplatData.
        _cachedData = Pool.BorrowList<SplatData>();
        foreach (SplatData data in Splats)
            _cachedData.Add(data);
    }

    protected override void UpdateGaussianSplatData(GaussianCloud cloud)
    {
        cloud.SetCount(_cachedData.Count);

        var positions = cloud.Positions;
        var rotations = cloud.Rotations;
        var scales = cloud.Scales;
        var alphas = cloud.Alphas;
        var colorData = cloud.ColorData<SphericalHarmonicsL3<PixelRGB_Float>>();

        for (int i = 0; i < _cachedData.Count; i++)
        {
            SplatData data = _cachedData[i];
            positions[i] = data.Position;
            rotations[i] = data.Rotation;
            scales[i] = data.Scale;
            alphas[i] = data.Alpha;
            ref SphericalHarmonicsL3<PixelRGB_Float> dest = ref colorData[i];
            SphericalHarmonicsL3<color> srcColor = data.Colors.Value;
            // Every coefficient is converted from the splat's chosen profile to sRGB before it is
            // packed as a float pixel.
            for (int j = 0; j < dest.CoefficientCount; j++)
                dest[j] = PixelHelper.FromColor<PixelRGB_Float>(ColorProfileHelper.ConvertProfile(srcColor[j], _colorProfile, ColorProfile.sRGB));
        }

        Pool.Return(ref _cachedData);
    }

    protected override void ClearGaussianSplatData()
    {
    }

    public class SplatData : SyncObject
    {
        public readonly Sync<float3> Position;
        public readonly Sync<floatQ> Rotation;
        public readonly Sync<float3> Scale;
        [Range(0.0f, 1f, "0.00")]
        public readonly Sync<float> Alpha;
        public readonly Sync<SphericalHarmonicsL3<color>> Colors;

        /// <summary>
        /// New splats start unrotated, at unit scale and fully opaque.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();
            Rotation.Value = floatQ.Identity;
            Scale.Value = float3.One;
            Alpha.Value = 1f;
        }
    }
}
