using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Represents a procedural audio clip that generates a square wave tone with configurable frequency and
/// amplitude.
/// </summary>
/// <remarks>SquareWaveClip extends PeriodicWaveClip to produce a waveform that alternates instantly between its
/// maximum and minimum values, forming a characteristic square shape. Instances are typically used for sound synthesis
/// or testing audio output.</remarks>
public sealed class SquareWaveClip : PeriodicWaveClip
{
    protected override float Generate(float position)
    {
        // High for the first half of each period and low for the second: position 0.5 gives 1, 0.6
        // gives -1.
        return position % 1 > 0.5f ? -1 : 1;
    }
}
