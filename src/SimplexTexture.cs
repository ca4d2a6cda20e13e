using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Textures")]
public class SimplexTexture : ProceduralTexture
{
    public readonly Sync<float2> Offset;

    public readonly Sync<float2> Scale;

    public readonly Sync<colorX> Background;

    public readonly Sync<colorX> Foreground;

    public readonly Sync<bool> Use3D;

    public readonly Sync<float> ZOffset;

    private float2 off;

    private float2 scale;

    private bool _3d;

    private float zoff;

    private color bg;

    private color fg;

    protected override void PrepareAssetUpdateData()
    {
        off = Offset;
        scale = Scale;
        _3d = Use3D;
        zoff = ZOffset;
        bg = Background.Value.ToProfile(Profile.Value);
        fg = Foreground.Value.ToProfile(Profile.Value);
    }

    protected override void ClearTextureData()
    {
    }

    protected override void UpdateTextureData(Bitmap2D tex2D)
    {
        tex2D.ForEachPixelUV(delegate(float2 uv)
        {
            // Samples at (uv + Offset) * Scale, e.g. uv (0.5, 0.5) with Scale (4, 4) samples (2,
            // 2). ZOffset is the third coordinate only when Use3D is set, and the clamped noise
            // becomes a gray pixel with alpha 1.
            return new color(MathX.Clamp01(MathX.SimplexNoise(new float3((uv + off) * scale, (!_3d) ? 0f : zoff))), 1f);
        });
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        // Scale defaults to one so uv maps straight onto noise space; zero would sample one point.
        Scale.Value = float2.One;
        Background.Value = colorX.Black;
        Foreground.Value = colorX.White;
    }
}
