// Replacement for the Aelian.FFT library's AlignedSignalData: a block of complex samples in native
// memory aligned for vector use, freed on Dispose.
using System;
using System.Numerics;
using System.Runtime.InteropServices;

namespace Aelian.FFT;

public unsafe sealed class AlignedSignalData : IDisposable
{
	private const int ALIGNMENT = 64;

	private void* _data;

	/// <summary>
	/// Number of complex values held.
	/// </summary>
	public int ComplexLength { get; }

	private AlignedSignalData(int complexLength)
	{
		ComplexLength = complexLength;
		nuint bytes = (nuint)(complexLength * sizeof(Complex));
		_data = NativeMemory.AlignedAlloc(bytes == 0 ? 1 : bytes, ALIGNMENT);
		NativeMemory.Clear(_data, bytes);
	}

	/// <summary>
	/// Allocates zeroed room for complexLength complex values.
	/// </summary>
	public static AlignedSignalData AllocateFromComplexSize(int complexLength)
	{
		if (complexLength < 0)
			throw new ArgumentOutOfRangeException(nameof(complexLength));
		return new AlignedSignalData(complexLength);
	}

	public Span<Complex> AsComplex()
	{
		if (_data == null)
			throw new ObjectDisposedException(nameof(AlignedSignalData));
		return new Span<Complex>(_data, ComplexLength);
	}

	public void Dispose()
	{
		if (_data == null)
			return;
		NativeMemory.AlignedFree(_data);
		_data = null;
		GC.SuppressFinalize(this);
	}

	~AlignedSignalData()
	{
		if (_data != null)
			NativeMemory.AlignedFree(_data);
	}
}
