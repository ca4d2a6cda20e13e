// Replacement for Elements.Core: color32, a color of four byte values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A color as four bytes (r, g, b, a), 255 being full.
	/// </summary>
	public readonly partial struct color32 : IEquatable<color32>
	{
		public readonly byte r;
		public readonly byte g;
		public readonly byte b;
		public readonly byte a;

		public color32(byte r, byte g, byte b, byte a = 255)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public byte this[int index] => index switch
		{
			0 => r,
			1 => g,
			2 => b,
			3 => a,
			_ => throw new IndexOutOfRangeException($"color32 has no component {index}")
		};

		public static bool operator ==(in color32 x, in color32 y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(in color32 x, in color32 y) => !(x == y);

		public static implicit operator color32(in byte4 v) => new color32(v.x, v.y, v.z, v.w);
		public static implicit operator byte4(in color32 c) => new byte4(c.r, c.g, c.b, c.a);

		/// <summary>Each value scaled to 0..1.</summary>
		public static implicit operator color(in color32 c) => new color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);

		/// <summary>Each value clamped to 0..1 and rounded to the nearest byte.</summary>
		public static explicit operator color32(in color c) => new color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));

		private static byte ToByte(float value) => (byte)MathF.Round(MathX.Clamp01(value) * 255f);

		public bool Equals(color32 other) => this == other;

		public override bool Equals(object obj) => obj is color32 other && this == other;

		public override int GetHashCode() => HashCode.Combine(r, g, b, a);

		public override string ToString() => $"[{r}; {g}; {b}; {a}]";
	}
}
