// Replacement for Elements.Core: ISphericalHarmonics, what every SphericalHarmonicsLn<T> tells about itself.
using System;

namespace Elements.Core
{
	public interface ISphericalHarmonics
	{
		/// <summary>The highest band (1 to 4).</summary>
		int Order { get; }

		int CoefficientCount { get; }

		/// <summary>The type of each coefficient (T).</summary>
		Type CoefficientType { get; }
	}
}
