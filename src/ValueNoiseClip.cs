using System;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Represents a procedural audio clip that generates a continuous value noise signal.
/// </summary>
/// <remarks>ValueNoiseClip provides deterministic, seeded noise generation for use in audio synthesis or
/// procedural sound effects. Each sample is drawn from a pseudo-random generator initialized with the seed, so the
/// same seed always produces the same clip. This class is suitable for applications such as ambient audio, test
/// signals, or procedurally generated soundscapes.</remarks>
[Category(new string[] { "Assets/Procedural Audio Clips" })]
public sealed class ValueNoiseClip : ProceduralAudioClip
{
    /// <summary>
    /// Represents the synchronized duration value used to specify the length of an audio clip.
    /// </summary>
    /// <remarks>The default value is 1f. The value can be modified to change the duration of the audio
    /// clip to the desired number of seconds. The maximum duration is 60 seconds.</remarks>
    public readonly Sync<float> Duration;

    /// <summary>
    /// Specifies the seed value used to initialize the pseudo-random value noise generation.
    /// </summary>
    public readonly Sync<int> Seed;

    /// <summary>
    /// Stores the duration, in seconds, of the audio clip.
    /// </summary>
    private float _duration;

    /// <summary>
    /// Stores the seed value used for initializing random value noise generation.
    /// </summary>
    private int _seed;

    protected override void PrepareAssetUpdateData()
    {
        base.PrepareAssetUpdateData();
        // Same rule as the wave clips: invalid becomes 0, then the value is held to 0–60 s.
        _duration = MathX.Clamp(MathX.FilterInvalid(Duration.Value, 0f), 0f, 60f);
        _seed = Seed.Value;
    }
    protected override Elements.Assets.ChannelConfiguration Channels => Elements.Assets.ChannelConfiguration.Mono;

    protected override void OnAwake()
    {
        base.OnAwake();
        Duration.Value = 1;
    }

    protected override void UpdateAudioData(Elements.Assets.AudioX clip)
    {
        // The generator is reseeded on every update, so the same seed always yields the same
        // samples.
        RandomXGenerator generator = new RandomXGenerator(new int?(_seed));
        clip.SetDuration(_duration);
        for (int i = 0; i < clip.SampleCount; i++)
        {
            // Each sample is independent and uniform in -1..1, with no smoothing between samples.
            clip.RawSamples[i] = generator.Range(-1, 1);
        }
    }

    protected override void ClearAudioData()
    {

    }
}
