// Replacement for Elements.Core: colorX, a color together with the profile its values are in.
using System;
using System.Globalization;
using Renderite.Shared;

namespace Elements.Core
{
	/// <summary>
	/// A color (r, g, b, a) whose numbers are in the given profile. ToProfile converts the numbers
	/// to another profile; SetProfile only relabels them. Arithmetic between two colors works in
	/// the left color's profile.
	/// </summary>
	public readonly partial struct colorX : IEquatable<colorX>
	{
		public readonly color baseColor;
		public readonly ColorProfile profile;

		public static readonly colorX Clear = new colorX(0f, 0f, 0f, 0f);
		public static readonly colorX White = new colorX(1f);
		public static readonly colorX Black = new colorX(0f);
		public static readonly colorX Gray = new colorX(0.5f);
		public static readonly colorX DarkGray = new colorX(0.25f);
		public static readonly colorX Red = new colorX(1f, 0f, 0f);
		public static readonly colorX Green = new colorX(0f, 1f, 0f);
		public static readonly colorX Blue = new colorX(0f, 0f, 1f);
		public static readonly colorX Yellow = new colorX(1f, 1f, 0f);
		public static readonly colorX Cyan = new colorX(0f, 1f, 1f);
		public static readonly colorX Magenta = new colorX(1f, 0f, 1f);
		public static readonly colorX Orange = new colorX(1f, 0.5f, 0f);
		public static readonly colorX Purple = new colorX(0.5f, 0f, 1f);
		public static readonly colorX Azure = new colorX(0f, 0.5f, 1f);
		public static readonly colorX Pink = new colorX(1f, 0.5f, 0.75f);

		public colorX(float r, float g, float b, float a = 1f, ColorProfile profile = ColorProfile.sRGB)
		{
			baseColor = new color(r, g, b, a);
			this.profile = profile;
		}

		/// <summary>A gray of the given value.</summary>
		public colorX(float gray, float a = 1f, ColorProfile profile = ColorProfile.sRGB)
			: this(gray, gray, gray, a, profile)
		{
		}

		public colorX(in float3 rgb, float a = 1f, ColorProfile profile = ColorProfile.sRGB)
			: this(rgb.x, rgb.y, rgb.z, a, profile)
		{
		}

		public colorX(in color c, ColorProfile profile = ColorProfile.sRGB)
		{
			baseColor = c;
			this.profile = profile;
		}

		/// <summary>The numbers of another colorX, labelled with the given profile (no conversion).</summary>
		public colorX(in colorX c, ColorProfile profile)
			: this(c.baseColor, profile)
		{
		}

		public float r => baseColor.r;
		public float g => baseColor.g;
		public float b => baseColor.b;
		public float a => baseColor.a;

		public ColorProfile Profile => profile;

		public float this[int index] => baseColor[index];

		public float3 rgb => baseColor.rgb;

		public float4 rgba => baseColor.rgba;

		/// <summary>The same color with alpha 0.</summary>
		public colorX rgb_ => SetA(0f);

		/// <summary>The numbers converted to linear light.</summary>
		public color LinearColor => ToLinear(baseColor, profile);

		/// <summary>Raises the red, green and blue values to the power (sign kept, so HDR values above 1 work too).</summary>
		public colorX ApplyHDRGamma(float gamma) => new colorX(MathF.CopySign(MathF.Pow(MathF.Abs(r), gamma), r), MathF.CopySign(MathF.Pow(MathF.Abs(g), gamma), g), MathF.CopySign(MathF.Pow(MathF.Abs(b), gamma), b), a, profile);

		public colorX SetR(float value) => new colorX(baseColor.SetR(value), profile);

		public colorX SetG(float value) => new colorX(baseColor.SetG(value), profile);

		public colorX SetB(float value) => new colorX(baseColor.SetB(value), profile);

		public colorX SetA(float value) => new colorX(baseColor.SetA(value), profile);

		public colorX MulRGB(float factor) => new colorX(baseColor.MulRGB(factor), profile);

		public colorX MulA(float factor) => new colorX(baseColor.MulA(factor), profile);

		/// <summary>The same numbers, labelled with another profile.</summary>
		public colorX SetProfile(ColorProfile newProfile) => new colorX(baseColor, newProfile);

		/// <summary>The same color with its numbers converted to the target profile.</summary>
		public colorX ToProfile(ColorProfile target)
		{
			if (target == profile)
			{
				return this;
			}
			return new colorX(FromLinear(ToLinear(baseColor, profile), target), target);
		}

		public colorX ConvertProfile(ColorProfile target) => ToProfile(target);

		/// <summary>The numbers in the given profile, as the renderer takes them.</summary>
		public float4 ToRender(ColorProfile target) => ToProfile(target).rgba;

		/// <summary>The numbers converted to linear light.</summary>
		public static color ToLinear(in color c, ColorProfile profile)
		{
			switch (profile)
			{
				case ColorProfile.sRGB:
				case ColorProfile.HDRsRGB:
					return new color(SRGBToLinear(c.r), SRGBToLinear(c.g), SRGBToLinear(c.b), c.a);
				case ColorProfile.sRGBAlpha:
					return new color(SRGBToLinear(c.r), SRGBToLinear(c.g), SRGBToLinear(c.b), SRGBToLinear(c.a));
				case ColorProfile.Gamma:
					return new color(GammaToLinear(c.r), GammaToLinear(c.g), GammaToLinear(c.b), c.a);
				default:
					return c;
			}
		}

		/// <summary>Linear light numbers encoded in the profile.</summary>
		public static color FromLinear(in color c, ColorProfile profile)
		{
			switch (profile)
			{
				case ColorProfile.sRGB:
				case ColorProfile.HDRsRGB:
					return new color(LinearToSRGB(c.r), LinearToSRGB(c.g), LinearToSRGB(c.b), c.a);
				case ColorProfile.sRGBAlpha:
					return new color(LinearToSRGB(c.r), LinearToSRGB(c.g), LinearToSRGB(c.b), LinearToSRGB(c.a));
				case ColorProfile.Gamma:
					return new color(LinearToGamma(c.r), LinearToGamma(c.g), LinearToGamma(c.b), c.a);
				default:
					return c;
			}
		}

		// The curves keep the sign, so negative values map symmetrically, and run on past 1.
		public static float SRGBToLinear(float value)
		{
			float v = MathF.Abs(value);
			v = v <= 0.04045f ? v / 12.92f : MathF.Pow((v + 0.055f) / 1.055f, 2.4f);
			return MathF.CopySign(v, value);
		}

		public static float LinearToSRGB(float value)
		{
			float v = MathF.Abs(value);
			v = v <= 0.0031308f ? v * 12.92f : 1.055f * MathF.Pow(v, 1f / 2.4f) - 0.055f;
			return MathF.CopySign(v, value);
		}

		private static float GammaToLinear(float value) => MathF.CopySign(MathF.Pow(MathF.Abs(value), 2.2f), value);

		private static float LinearToGamma(float value) => MathF.CopySign(MathF.Pow(MathF.Abs(value), 1f / 2.2f), value);

		/// <summary>Linear interpolation in a's profile (b is converted to it first).</summary>
		public static colorX Lerp(in colorX a, in colorX b, float t) => LerpUnclamped(a, b, MathX.Clamp01(t));

		public static colorX LerpUnclamped(in colorX a, in colorX b, float t)
		{
			color to = b.ToProfile(a.profile).baseColor;
			return new colorX(a.baseColor + (to - a.baseColor) * t, a.profile);
		}

		/// <summary>Lays top over bottom by top's alpha ("over"), in bottom's profile.</summary>
		public static colorX AlphaBlend(in colorX top, in colorX bottom)
		{
			color t = top.ToProfile(bottom.profile).baseColor;
			color u = bottom.baseColor;
			float alpha = t.a + u.a * (1f - t.a);
			if (alpha <= 0f)
			{
				return new colorX(0f, 0f, 0f, 0f, bottom.profile);
			}
			float3 rgb = (t.rgb * t.a + u.rgb * u.a * (1f - t.a)) / alpha;
			return new colorX(rgb, alpha, bottom.profile);
		}

		/// <summary>
		/// Reads #RGB, #RGBA, #RRGGBB or #RRGGBBAA (the # may be left out); anything else gives the fallback.
		/// </summary>
		public static colorX FromHexCode(string hex, colorX fallback = default, ColorProfile profile = ColorProfile.sRGB)
		{
			if (TryParseHex(hex, out color c))
			{
				return new colorX(c, profile);
			}
			return fallback;
		}

		private static bool TryParseHex(string hex, out color result)
		{
			result = default;
			if (hex == null)
			{
				return false;
			}
			hex = hex.Trim();
			if (hex.StartsWith("#"))
			{
				hex = hex.Substring(1);
			}
			int digits = hex.Length switch
			{
				3 or 4 => 1,
				6 or 8 => 2,
				_ => 0
			};
			if (digits == 0 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _))
			{
				return false;
			}
			float[] values = { 1f, 1f, 1f, 1f };
			for (int i = 0; i < hex.Length / digits; i++)
			{
				int v = Convert.ToInt32(hex.Substring(i * digits, digits), 16);
				values[i] = digits == 1 ? v * 17 / 255f : v / 255f;
			}
			result = new color(values[0], values[1], values[2], values[3]);
			return true;
		}

		/// <summary>The color in sRGB as hex bytes, e.g. #FF8000FF.</summary>
		public string ToHexString(bool includeAlpha = true, string prefix = "#") => ToProfile(ColorProfile.sRGB).baseColor.ToHexString(includeAlpha, prefix);

		public static colorX operator +(in colorX x, in colorX y) => new colorX(x.baseColor + y.ToProfile(x.profile).baseColor, x.profile);
		public static colorX operator -(in colorX x, in colorX y) => new colorX(x.baseColor - y.ToProfile(x.profile).baseColor, x.profile);
		public static colorX operator *(in colorX x, in colorX y) => new colorX(x.baseColor * y.ToProfile(x.profile).baseColor, x.profile);
		public static colorX operator *(in colorX x, float f) => new colorX(x.baseColor * f, x.profile);
		public static colorX operator *(float f, in colorX x) => x * f;
		public static colorX operator /(in colorX x, float f) => new colorX(x.baseColor / f, x.profile);

		public static bool operator ==(in colorX x, in colorX y) => x.baseColor == y.baseColor && x.profile == y.profile;
		public static bool operator !=(in colorX x, in colorX y) => !(x == y);

		/// <summary>The numbers as they are, in the color's own profile.</summary>
		public static implicit operator color(in colorX c) => c.baseColor;

		public static implicit operator float3(in colorX c) => c.rgb;

		/// <summary>A color's numbers taken as sRGB.</summary>
		public static implicit operator colorX(in color c) => new colorX(c, ColorProfile.sRGB);

		public static implicit operator float4(in colorX c) => c.rgba;

		/// <summary>A float4 is taken as an sRGB color.</summary>
		public static explicit operator colorX(in float4 v) => new colorX(v.x, v.y, v.z, v.w);

		public bool Equals(colorX other) => this == other;

		public override bool Equals(object obj) => obj is colorX other && this == other;

		public override int GetHashCode() => HashCode.Combine(baseColor, profile);

		public override string ToString() => $"[{r}; {g}; {b}; {a}; {profile}]";
	}
}
