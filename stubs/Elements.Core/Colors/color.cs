// Replacement for Elements.Core: color, a red, green, blue and alpha color of float values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A color as four float values (r, g, b, a), with no profile of its own (see colorX).
	/// </summary>
	public readonly partial struct color : IEquatable<color>
	{
		public readonly float r;
		public readonly float g;
		public readonly float b;
		public readonly float a;

		public static readonly color Clear = new color(0f, 0f, 0f, 0f);
		public static readonly color White = new color(1f);
		public static readonly color Black = new color(0f);
		public static readonly color Gray = new color(0.5f);
		public static readonly color Red = new color(1f, 0f, 0f);
		public static readonly color Green = new color(0f, 1f, 0f);
		public static readonly color Blue = new color(0f, 0f, 1f);
		public static readonly color Yellow = new color(1f, 1f, 0f);
		public static readonly color Cyan = new color(0f, 1f, 1f);
		public static readonly color Magenta = new color(1f, 0f, 1f);

		public color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>A gray of the given value.</summary>
		public color(float gray, float a = 1f)
			: this(gray, gray, gray, a)
		{
		}

		public color(in float3 rgb, float a = 1f)
			: this(rgb.x, rgb.y, rgb.z, a)
		{
		}

		public float this[int index] => index switch
		{
			0 => r,
			1 => g,
			2 => b,
			3 => a,
			_ => throw new IndexOutOfRangeException($"color has no component {index}")
		};

		public float3 rgb => new float3(r, g, b);

		public float4 rgba => new float4(r, g, b, a);

		public color SetR(float value) => new color(value, g, b, a);

		public color SetG(float value) => new color(r, value, b, a);

		public color SetB(float value) => new color(r, g, value, a);

		public color SetA(float value) => new color(r, g, b, value);

		public color MulRGB(float factor) => new color(r * factor, g * factor, b * factor, a);

		public color MulA(float factor) => new color(r, g, b, a * factor);

		/// <summary>The values as hex bytes, e.g. #FF8000FF; each is clamped to 0..1 first.</summary>
		public string ToHexString(bool withAlpha = true, string prefix = "#")
		{
			string text = prefix + HexByte(r) + HexByte(g) + HexByte(b);
			return withAlpha ? text + HexByte(a) : text;
		}

		private static string HexByte(float value) => ((int)MathF.Round(MathX.Clamp01(value) * 255f)).ToString("X2", CultureInfo.InvariantCulture);

		public static color operator +(in color x, in color y) => new color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		public static color operator -(in color x, in color y) => new color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
		public static color operator *(in color x, in color y) => new color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a);
		public static color operator /(in color x, in color y) => new color(x.r / y.r, x.g / y.g, x.b / y.b, x.a / y.a);
		public static color operator *(in color x, float f) => new color(x.r * f, x.g * f, x.b * f, x.a * f);
		public static color operator *(float f, in color x) => x * f;
		public static color operator /(in color x, float f) => new color(x.r / f, x.g / f, x.b / f, x.a / f);

		public static bool operator ==(in color x, in color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(in color x, in color y) => !(x == y);

		public static implicit operator color(in float4 v) => new color(v.x, v.y, v.z, v.w);
		public static implicit operator float4(in color c) => new float4(c.r, c.g, c.b, c.a);

		public bool Equals(color other) => this == other;

		public override bool Equals(object obj) => obj is color other && this == other;

		public override int GetHashCode() => HashCode.Combine(r, g, b, a);

		public override string ToString() => $"[{r}; {g}; {b}; {a}]";
	}
}
