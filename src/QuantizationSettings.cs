/*
 * Attribute types that attach quantization defaults to input fields for one-, two- and
 * three-dimensional values: a bit count, an optional period and phase, an interpolation flag, and
 * a min/max range. The shared base stores everything except the range, and each subclass adds a
 * range of its own vector type. The single-value constructors of the 2D and 3D forms repeat one
 * min and one max on every axis.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Provides information on how to quantize the model/range/change rate of inputs
/// </summary>
public abstract class QuantizationDefaultsAttribute : Attribute, IQuantizationDefaults
{
    public const byte DEFAULT_BITS = 10;
    public const float DEFAULT_MIN = -1;
    public const float DEFAULT_MAX = 1;

    public byte Bits { get; private set; }

    /// <summary>
    /// Null when the constructor received a negative period.
    /// </summary>
    public uint? Period { get; private set; }

    public uint? Phase { get; private set; }
    
    public bool Interpolate { get; private set; }

    /// <summary>
    /// A negative period or phase means unset and becomes null, while zero and above are kept. For
    /// example, phase 0 stays 0, but the default -1 becomes null.
    /// </summary>
    public QuantizationDefaultsAttribute(byte bits, int period = -1, int phase = -1, bool interpolate = true)
    {
        this.Bits        = bits;
        this.Period      = period >= 0 ? (uint)period : null;
        this.Phase       = phase >= 0 ? (uint)phase : null;
        this.Interpolate = interpolate;
    }
}

/// <summary>
/// Provides information on how to quantize an analog input
/// </summary>
public class AnalogQuantizationAttribute : QuantizationDefaultsAttribute, IQuantizationDefaults<float>
{
    public float Min { get; private set; }

    public float Max { get; private set; }

    /// <summary>
    /// Unlike the 2D and 3D forms, min defaults to 0, so a bare [AnalogQuantization] covers 0 to 1
    /// with 10 bits.
    /// </summary>
    public AnalogQuantizationAttribute(
        float min         = 0,
        float max         = DEFAULT_MAX,
        byte  bits        = DEFAULT_BITS,
        int   period      = -1,
        int   phase       = -1,
        bool  interpolate = true
    ) : base(bits, period, phase, interpolate)
    {
        this.Min = min;
        this.Max = max;
    }
}

/// <summary>
/// Provides information on how to quantize a 2D input
/// </summary>
public class Analog2DQuantizationAttribute : QuantizationDefaultsAttribute, IQuantizationDefaults<float2>
{
    public float2 Min { get; private set; }

    public float2 Max { get; private set; }

    /// <summary>
    /// Applies min and max to both axes, so (-250, 250, 20) gives Min (-250, -250), Max (250, 250)
    /// and 20 bits.
    /// </summary>
    public Analog2DQuantizationAttribute(
        float min         = DEFAULT_MIN,
        float max         = DEFAULT_MAX,
        byte  bits        = DEFAULT_BITS, 
        int   period      = -1,
        int   phase       = -1,
        bool  interpolate = true
    ) : this(min, min, max, max, bits, period, phase, interpolate)
    {
    }

    /// <summary>
    /// Takes a separate range per axis; bits is required here, unlike in the single-value
    /// constructor.
    /// </summary>
    public Analog2DQuantizationAttribute(
        float minX, 
        float minY, 
        float maxX, 
        float maxY, 
        byte bits, 
        int period = -1, 
        int phase = -1, 
        bool interpolate = true
    ) : base(bits, period, phase, interpolate)
    {
        this.Min = new float2(minX, minY);
        this.Max = new float2(maxX, maxY);
    }
}

/// <summary>
/// Provides information on how to quantize a 3D input
/// </summary>
public class Analog3DQuantizationAttribute : QuantizationDefaultsAttribute, IQuantizationDefaults<float3>
{
    public float3 Min { get; private set; }
    public float3 Max { get; private set; }

    /// <summary>
    /// Copies min to all three axes and max likewise, so the defaults give -1 to 1 on each axis
    /// with 10 bits.
    /// </summary>
    public Analog3DQuantizationAttribute(
        float min         = DEFAULT_MIN, 
        float max         = DEFAULT_MAX, 
        byte  bits        = DEFAULT_BITS, 
        int   period      = -1,
        int   phase       = -1,
        bool  interpolate = true
    ) : this(min, min, min, max, max, max, bits, period, phase, interpolate) { }

    public Analog3DQuantizationAttribute(
        float minX, 
        float minY, 
        float minZ,  
        float maxX, 
        float maxY, 
        float maxZ,  
        byte bits, 
        int period = -1, 
        int phase = -1, 
        bool interpolate = true
    ) : base(bits, period, phase, interpolate)
    {
        this.Min = new float3(minX, minY, minZ);
        this.Max = new float3(maxX, maxY, maxZ);
    }
}
