/*
 * Holds the identity of a controller input: its device, index, name and quantization defaults,
 * assigned once through Initialize. Index stays -1 until then.
 */
using System;

namespace FenrefenEngine;

public abstract class ControllerProperty
{
    public int Index { get; private set; } = -1;

    public IInputDevice Device { get; private set; }

    public string Name { get; private set; }

    public IQuantizationDefaults Quantization { get; private set; }

    internal void Initialize(IInputDevice device, int index, string name, IQuantizationDefaults quantization)
    {
        // A non-null Name marks the property as initialized, so a second call throws.
        if (Name != null)
            throw new InvalidOperationException("Already initialized!");
        this.Device = device;
        Index = index;
        Name = name;
        Quantization = quantization;
    }
}
