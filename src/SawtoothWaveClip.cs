using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Represents a procedural audio clip that generates a sawtooth waveform over time.
/// </summary>
/// <remarks>The SawtoothWaveClip is a specialization of <see cref="PeriodicWaveClip"/> and is typically used for
/// sound synthesis or waveform visualization. Each cycle of the waveform ramps upward linearly and then resets
/// abruptly, producing a characteristic sawtooth shape. Instances expose properties for controlling the amplitude and
/// frequency of the generated waveform.</remarks>
public sealed class SawtoothWaveClip : PeriodicWaveClip
{
    protected override float Generate(float position)
    {
        // Ramps from -1 to 1 over each period: position 0.25 gives -0.5.
        return ((position % 1) - 0.5f) * 2;
    }
}
