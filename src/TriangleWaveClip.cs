using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Represents a procedural audio clip that generates a triangle wave tone with configurable frequency and
/// amplitude.
/// </summary>
/// <remarks>Use TriangleWaveClip when you need a synthesized triangle waveform for audio playback or mixing
/// scenarios. The clip derives from PeriodicWaveClip and inherits its properties for controlling pitch and
/// volume.</remarks>
public sealed class TriangleWaveClip : PeriodicWaveClip
{
    protected override float Generate(float position)
    {
        // Starts at 1, falls to -1 at half a period and climbs back: position 0.5 gives -1.
        return (MathX.Abs(((position * 2) + 1) % 2 - 1) - 0.5f) * 2;
    }
}
