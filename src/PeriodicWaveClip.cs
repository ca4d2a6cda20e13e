using System;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Represents the base for procedural audio clips that generate a periodic waveform over time.
/// </summary>
/// <remarks>Derived classes provide the shape of one period through <see cref="Generate(float)"/>, while this
/// class samples it at the configured frequency and scales it by the configured amplitude. The clip length is chosen
/// so that it holds whole periods of the wave.</remarks>
[Category(new string[] { "Assets/Procedural Audio Clips" })]
public abstract class PeriodicWaveClip : ProceduralAudioClip
{
    /// <summary>
    /// Has the frequency information.
    /// </summary>
    [Range(20, 4000, "0.00")]
    public readonly Sync<float> Frequency;

    /// <summary>
    /// Has the amplitude information.
    /// </summary>
    [Range(0, 1f, "0.00")]
    public readonly Sync<float> Amplitude;

    /// <summary>
    /// Has the actual used frequency information after validating potential errors.
    /// </summary>
    private float _frequency;


    /// <summary>
    /// Has the actual used amplitude information after validating potential errors.
    /// </summary>
    private float _amplitude;

    protected override Elements.Assets.ChannelConfiguration Channels => Elements.Assets.ChannelConfiguration.Mono;

    protected override void OnAwake()
    {
        base.OnAwake();
        Frequency.Value = 440f;
        Amplitude.Value = 1f;
    }

    /// <summary>
    /// Method for actualizing a wave based on it's position
    /// </summary>
    /// <param name="position">The position along the wave, in periods.</param>
    /// <returns>The sample value of the wave at the given position.</returns>
    protected abstract float Generate(float position);

    // Whole cycles only, so the clip loops without a seam: 440.5 Hz gives 440/440.5 ≈ 0.9989 s.
    // Under 1 Hz the floor is 0 and the clip is empty.
    protected virtual float ClipDuration => MathX.Floor(_frequency) / _frequency;

    /// <summary>
    /// Sets up the procedural wave
    /// </summary>
    protected override void PrepareAssetUpdateData()
    {
        // Invalid values become 0, and the magnitude is then raised to at least 0.1, so 0 becomes
        // 0.1 Hz. The sign is kept, and a negative value gives a negative duration.
        _frequency = MathX.FilterInvalid(Frequency.Value, 0f);
        _amplitude = MathX.FilterInvalid(Amplitude.Value, 0f);
        _frequency = (MathX.Max(0.1f, MathX.Abs(_frequency)) * (_frequency < 0 ? -1 : 1));
    }

    /// <summary>
    /// Prepares the clip data to be cleared
    /// </summary>
    protected override void ClearAudioData()
    {

    }

    /// <summary>
    /// Builds the actual sample data for the wave
    /// </summary>
    /// <param name="clip">The audio clip whose samples are filled.</param>
    protected override void UpdateAudioData(Elements.Assets.AudioX clip)
    {
        clip.SetDuration(ClipDuration);

        // Converts to periods per sample: 440 Hz at 48000 Hz is about 0.00917.
        float normalizedWaveFrequency = _frequency / clip.SampleRate;

        // Pre compute clamping outside the loop to avoid branch checking
        if (_amplitude > 1f)
        {
            // The Range attribute caps Amplitude at 1, but a synced value can still exceed it, so
            // clamping keeps samples within -1..1.
            for (int i = 0; i < clip.SampleCount; i++)
            {
                clip.RawSamples[i] = MathX.Clamp(Generate(i * normalizedWaveFrequency) * _amplitude, -1f, 1f);
            }
        }
        else
        {
            for (int i = 0; i < clip.SampleCount; i++)
            {
                clip.RawSamples[i] = (Generate(i * normalizedWaveFrequency) * _amplitude);
            }
        }
    }
}
