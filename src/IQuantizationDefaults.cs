/*
 * Quantization defaults: a bit count, an optional period and phase, and an interpolation flag,
 * with typed min and max values in the generic form.
 */
namespace FenrefenEngine;

public interface IQuantizationDefaults
{
	byte Bits { get; }

	uint? Period { get; }

	uint? Phase { get; }

	bool Interpolate { get; }

}

public interface IQuantizationDefaults<T> : IQuantizationDefaults
{
	T Min { get; }

	T Max { get; }

}
