using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Textures")]
public class NoiseTexture : ProceduralTexture
{
    public readonly Sync<int> Seed;

    public readonly Sync<bool> Monochrome;

    public readonly Sync<colorX> MonochromeMax;

    public readonly Sync<colorX> MonochromeMin;

    [Range(-1f, 1f, "0.00")]
    public readonly Sync<float> Bias;

    public readonly Sync<float> Gain;

    public readonly Sync<bool> Clamp;

    private color _min;

    private color _max;

    private float _bias;

    private float _gain;

    private bool _clamp;

    /// <summary>
    /// Copies the synced values into plain fields, so generation works from one fixed snapshot,
    /// with colors already converted to the chosen profile.
    /// </summary>
    protected override void PrepareAssetUpdateData()
    {
        _min = MonochromeMin.Value.ToProfile(Profile);
        _max = MonochromeMax.Value.ToProfile(Profile);
        _bias = Bias.Value;
        _gain = Gain.Value;
        _clamp = Clamp.Value;
    }

    protected override void ClearTextureData()
    {
    }

    /// <summary>
    /// White noise from Seed (the same seed gives the same pixels): each value, moved by Bias and
    /// then scaled by Gain around the middle (clamped to 0..1 with Clamp), is a channel, or with
    /// Monochrome picks between MonochromeMin and MonochromeMax.
    /// </summary>
    protected override void UpdateTextureData(Bitmap2D tex2D)
    {
        Random random = new Random(Seed.Value);
        bool monochrome = Monochrome.Value;
        float Next()
        {
            float v = ((float)random.NextDouble() + _bias - 0.5f) * _gain + 0.5f;
            return _clamp ? MathX.Clamp01(v) : v;
        }
        for (int y = 0; y < tex2D.Size.y; y++)
        {
            for (int x = 0; x < tex2D.Size.x; x++)
            {
                color c = monochrome ? _min + (_max - _min) * Next() : new color(Next(), Next(), Next(), 1f);
                tex2D.SetPixel(x, y, in c);
            }
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        MonochromeMin.Value = colorX.Black;
        MonochromeMax.Value = colorX.White;
        Bias.Value = 0f;
        Gain.Value = 1f;
        Clamp.Value = true;
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        // Each newly attached instance gets a random seed; the OnAwake defaults leave Seed
        // untouched.
        Seed.Value = RandomX.Int;
    }
}
