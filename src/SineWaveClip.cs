using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Represents a procedural audio clip that generates a continuous sine wave signal over time.
/// </summary>
/// <remarks>SineWaveClip inherits from <see cref="PeriodicWaveClip"/> and produces a waveform based on a sine
/// function. The amplitude and frequency of the waveform can be adjusted to alter the output. This class is suitable
/// for synthesizing tones, creating test sounds, or integrating with audio effects that require a sine wave input.</remarks>
public sealed class SineWaveClip : PeriodicWaveClip
{
    protected override float Generate(float position)
    {
        // One full sine cycle per unit of position, since the constant is 2π: position 0.25 gives
        // 1.
        return MathX.Sin(6.2831855f * position);
    }
}
