// Replacement for Elements.Core: ColorProfile, the encoding of a color's numbers.
// It sits in namespace Renderite.Shared because the engine's files name it from there
// (Renderite.Shared.ColorProfile), while colorX in this assembly needs it.

namespace Renderite.Shared
{
	/// <summary>
	/// How the numbers of a color are encoded.
	/// </summary>
	public enum ColorProfile
	{
		/// <summary>Linear light.</summary>
		Linear,
		/// <summary>The red, green and blue values use the sRGB curve; alpha is linear.</summary>
		sRGB,
		/// <summary>All four values, alpha too, use the sRGB curve.</summary>
		sRGBAlpha,
		/// <summary>The red, green and blue values use a plain 2.2 power curve.</summary>
		Gamma,
		/// <summary>The sRGB curve carried on past 1 for bright (HDR) values.</summary>
		HDRsRGB
	}
}
