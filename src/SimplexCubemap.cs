/*
 * Fills a cubemap with simplex noise. Each pixel's direction on the cube is sampled as 3D noise,
 * or as 4D noise with WOffset as w. The result blends Background toward Foreground, using
 * snapshots taken in PrepareAssetUpdateData.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Cubemaps")]
public partial class SimplexCubemap : ProceduralCubemap
{
    public readonly Sync<colorX> Background;

    public readonly Sync<colorX> Foreground;

    [Range(0.1f, 32f)]
    public readonly Sync<float> Scale;

    public readonly Sync<bool> Use4D;

    public readonly Sync<float> WOffset;

    /// <summary>
    /// bg and fg are the colours already converted to the texture's colour profile.
    /// </summary>
    private color bg;

    private color fg;

    private float scale;

    private bool _4d;

    private float woff;

    protected override void OnAwake()
    {
        base.OnAwake();
        Background.Value = colorX.Black;
        Foreground.Value = colorX.White;
        Scale.Value = 4f;
    }

    protected override void PrepareAssetUpdateData()
    {
        base.PrepareAssetUpdateData();
        // The colours are converted to the profile once per update rather than once per pixel.
        bg = Background.Value.ToProfile(Profile.Value);
        fg = Foreground.Value.ToProfile(Profile.Value);
        scale = Scale;
        // WOffset is copied as well, though it only enters the 4D sampling.
        _4d = Use4D;
        woff = WOffset;
    }

    // The noise of the direction (4D with WOffset as w), from Background to Foreground.
    private color SampleColor(float3 direction)
    {
        return MathX.Lerp(bg, fg, SimplexTexture3D.SampleNoise(direction * scale, _4d, woff));
    }

    protected override void UpdateTextureData(BitmapCube cubemap)
    {
        // SampleColor is called for every pixel with that pixel's direction on the cube.
        cubemap.ForeachPixelDirection(SampleColor);
    }

    protected override void ClearTextureData()
    {
    }
}
