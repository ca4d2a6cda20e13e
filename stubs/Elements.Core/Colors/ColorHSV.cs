// Replacement for Elements.Core: ColorHSV, a color as hue, saturation, value and alpha.
using System;
using Renderite.Shared;

namespace Elements.Core
{
	/// <summary>
	/// A color as hue (0..1 around the wheel, red at 0), saturation, value and alpha, taken from and
	/// turned back into sRGB numbers.
	/// </summary>
	public struct ColorHSV
	{
		public float h;
		public float s;
		public float v;
		public float a;

		public ColorHSV(float hue, float saturation, float value, float alpha = 1f)
		{
			h = hue;
			s = saturation;
			v = value;
			a = alpha;
		}

		/// <summary>The hue, saturation and value of the color's sRGB numbers.</summary>
		public ColorHSV(in colorX color)
			: this(color.ToProfile(ColorProfile.sRGB).baseColor)
		{
		}

		/// <summary>The hue, saturation and value of the color's numbers.</summary>
		public ColorHSV(in color c)
		{
			float max = MathF.Max(c.r, MathF.Max(c.g, c.b));
			float min = MathF.Min(c.r, MathF.Min(c.g, c.b));
			float delta = max - min;
			float hue = 0f;
			if (delta > 0f)
			{
				if (max == c.r)
				{
					hue = (c.g - c.b) / delta;
				}
				else if (max == c.g)
				{
					hue = (c.b - c.r) / delta + 2f;
				}
				else
				{
					hue = (c.r - c.g) / delta + 4f;
				}
				hue = MathX.Repeat(hue / 6f, 1f);
			}
			h = hue;
			s = max > 0f ? delta / max : 0f;
			v = max;
			a = c.a;
		}

		/// <summary>The color as sRGB.</summary>
		public colorX ToRGB() => new colorX(ToColor(h, s, v, a), ColorProfile.sRGB);

		/// <summary>The color in the profile, its sRGB numbers converted (as the color was taken in).</summary>
		public colorX ToRGB(ColorProfile profile) => ToRGB().ToProfile(profile);

		public static explicit operator color(in ColorHSV hsv) => ToColor(hsv.h, hsv.s, hsv.v, hsv.a);

		/// <summary>The fully saturated, full value color of the hue (sRGB numbers).</summary>
		public static color Hue(float hue) => ToColor(hue, 1f, 1f, 1f);

		private static color ToColor(float hue, float saturation, float value, float alpha)
		{
			float hh = MathX.Repeat(hue, 1f) * 6f;
			int sector = (int)MathF.Floor(hh) % 6;
			float f = hh - MathF.Floor(hh);
			float p = value * (1f - saturation);
			float q = value * (1f - saturation * f);
			float t = value * (1f - saturation * (1f - f));
			return sector switch
			{
				0 => new color(value, t, p, alpha),
				1 => new color(q, value, p, alpha),
				2 => new color(p, value, t, alpha),
				3 => new color(p, q, value, alpha),
				4 => new color(t, p, value, alpha),
				_ => new color(value, p, q, alpha)
			};
		}
	}
}
