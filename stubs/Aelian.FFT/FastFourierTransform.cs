// Replacement for the Aelian.FFT library's FastFourierTransform; the transform itself is handed on
// to FftSharp (in place, power-of-two lengths).
using System;
using System.Numerics;

namespace Aelian.FFT;

public static class FastFourierTransform
{
	/// <summary>
	/// Runs one small transform, so the first analysis does not pay for loading and compiling the
	/// FFT code. FftSharp keeps no tables of its own to set up.
	/// </summary>
	public static void Initialize()
	{
		Span<Complex> warmUp = stackalloc Complex[8];
		warmUp[1] = Complex.One;
		RealFFT(warmUp, true);
	}

	/// <summary>
	/// Transforms a real signal, held in the real parts of data, in place: forward gives its full
	/// spectrum (bin k at k/N of the sample rate, the upper half mirroring the lower), inverse the
	/// signal back. The length must be a power of two.
	/// </summary>
	public static void RealFFT(Span<Complex> data, bool forward)
	{
		if (data.Length == 0)
			return;
		if (!BitOperations.IsPow2(data.Length))
			throw new ArgumentException("FFT length must be a power of two, got " + data.Length, nameof(data));

		if (forward)
			FftSharp.FFT.Forward(data);
		else
			FftSharp.FFT.Inverse(data);
	}
}
