// Replacement for Elements.Core: ColorProfileHelper, color profile conversions of single numbers and colors.
using Renderite.Shared;

namespace Elements.Core
{
	public static class ColorProfileHelper
	{
		/// <summary>One color channel's number in the profile, converted to linear light.</summary>
		public static float ProfileToLinear(float value, ColorProfile profile) => colorX.ToLinear(new color(value, value, value, 1f), profile).r;

		/// <summary>A color's channels in one profile, converted to another (through linear light).</summary>
		public static color ConvertProfile(in color c, ColorProfile from, ColorProfile to) => colorX.FromLinear(colorX.ToLinear(c, from), to);
	}
}
