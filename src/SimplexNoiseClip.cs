using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Represents a procedural audio clip that generates a simplex noise signal over time.
/// </summary>
/// <remarks>SimplexNoiseClip inherits from <see cref="PeriodicWaveClip"/> and samples a simplex noise
/// function, shifted by a configurable offset. Unlike the periodic waves, its length is given by its own duration
/// rather than by the frequency.</remarks>
public sealed class SimplexNoiseClip : PeriodicWaveClip
{
    /// <summary>
    /// Specifies the duration, in seconds, of the audio clip.
    /// </summary>
    /// <remarks>The default value is 1f. Negative values are treated as zero, which results in an empty clip.
    /// The maximum allowed duration is 60 seconds.</remarks>
    public readonly Sync<float> Duration;

    /// <summary>
    /// Specifies the offset value applied to the simplex noise function.
    /// </summary>
    public readonly Sync<float> Offset;

    /// <summary>
    /// Stores the duration, in seconds, of the audio clip.
    /// </summary>
    private float _duration;

    /// <summary>
    /// Stores the current offset value used for simplex noise generation.
    /// </summary>
    private float _offset;
    protected override float ClipDuration => _duration;

    protected override void PrepareAssetUpdateData()
    {
        base.PrepareAssetUpdateData();
        // NaN or infinity becomes 0, and the result is held to 0–60 s, so negative values give an
        // empty clip.
        _duration = MathX.Clamp(MathX.FilterInvalid(Duration.Value, 0f), 0f, 60f);
        _offset = MathX.FilterInvalid(Offset.Value, 0f);
    }

    protected override float Generate(float position)
    {
        // Shifting by the offset samples a different stretch of the same noise field.
        return MathX.SimplexNoise(position + _offset);
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        Duration.Value = 1;
    }
}
