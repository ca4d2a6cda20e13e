// Replacement for Elements.Core: ColorProfileHelper, color profile conversions of single numbers.
using Renderite.Shared;

namespace Elements.Core
{
	public static class ColorProfileHelper
	{
		/// <summary>One color channel's number in the profile, converted to linear light.</summary>
		public static float ProfileToLinear(float value, ColorProfile profile) => colorX.ToLinear(new color(value, value, value, 1f), profile).r;
	}
}
