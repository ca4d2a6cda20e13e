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
