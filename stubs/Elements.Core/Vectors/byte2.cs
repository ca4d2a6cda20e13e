// Replacement for Elements.Core: byte2, a vector of two byte values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two byte components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct byte2 : IEquatable<byte2>
	{
		public readonly byte x;
		public readonly byte y;

		public static readonly byte2 Zero = new byte2(0);
		public static readonly byte2 One = new byte2(1);
		public static readonly byte2 MinValue = new byte2(byte.MinValue);
		public static readonly byte2 MaxValue = new byte2(byte.MaxValue);

		public byte2(byte x, byte y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public byte2(byte value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public byte this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public byte2 xy => new byte2(x, y);
		public byte2 yx => new byte2(y, x);
		public byte3 xy_ => new byte3(x, y, default);
		public byte3 x_y => new byte3(x, default, y);
		public byte3 _xy => new byte3(default, x, y);
		public byte2 x_ => new byte2(x, default);
		public byte2 _y => new byte2(default, y);

		public static byte2 operator +(in byte2 a, in byte2 b) => new byte2((byte)(a.x + b.x), (byte)(a.y + b.y));
		public static byte2 operator +(in byte2 a, byte b) => new byte2((byte)(a.x + b), (byte)(a.y + b));
		public static byte2 operator +(byte a, in byte2 b) => new byte2((byte)(a + b.x), (byte)(a + b.y));
		public static byte2 operator -(in byte2 a, in byte2 b) => new byte2((byte)(a.x - b.x), (byte)(a.y - b.y));
		public static byte2 operator -(in byte2 a, byte b) => new byte2((byte)(a.x - b), (byte)(a.y - b));
		public static byte2 operator -(byte a, in byte2 b) => new byte2((byte)(a - b.x), (byte)(a - b.y));
		public static byte2 operator *(in byte2 a, in byte2 b) => new byte2((byte)(a.x * b.x), (byte)(a.y * b.y));
		public static byte2 operator *(in byte2 a, byte b) => new byte2((byte)(a.x * b), (byte)(a.y * b));
		public static byte2 operator *(byte a, in byte2 b) => new byte2((byte)(a * b.x), (byte)(a * b.y));
		public static byte2 operator /(in byte2 a, in byte2 b) => new byte2((byte)(a.x / b.x), (byte)(a.y / b.y));
		public static byte2 operator /(in byte2 a, byte b) => new byte2((byte)(a.x / b), (byte)(a.y / b));
		public static byte2 operator /(byte a, in byte2 b) => new byte2((byte)(a / b.x), (byte)(a / b.y));
		public static byte2 operator %(in byte2 a, in byte2 b) => new byte2((byte)(a.x % b.x), (byte)(a.y % b.y));
		public static byte2 operator %(in byte2 a, byte b) => new byte2((byte)(a.x % b), (byte)(a.y % b));
		public static byte2 operator %(byte a, in byte2 b) => new byte2((byte)(a % b.x), (byte)(a % b.y));
		public static byte2 operator &(in byte2 a, in byte2 b) => new byte2((byte)(a.x & b.x), (byte)(a.y & b.y));
		public static byte2 operator |(in byte2 a, in byte2 b) => new byte2((byte)(a.x | b.x), (byte)(a.y | b.y));
		public static byte2 operator ^(in byte2 a, in byte2 b) => new byte2((byte)(a.x ^ b.x), (byte)(a.y ^ b.y));
		public static byte2 operator ~(in byte2 a) => new byte2((byte)(~a.x), (byte)(~a.y));
		public static byte2 operator <<(in byte2 a, int b) => new byte2((byte)(a.x << b), (byte)(a.y << b));
		public static byte2 operator >>(in byte2 a, int b) => new byte2((byte)(a.x >> b), (byte)(a.y >> b));

		public static bool2 operator <(in byte2 a, in byte2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in byte2 a, byte b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in byte2 a, in byte2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in byte2 a, byte b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in byte2 a, in byte2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in byte2 a, byte b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in byte2 a, in byte2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in byte2 a, byte b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in byte2 a, in byte2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in byte2 a, in byte2 b) => !(a == b);

		public static explicit operator byte2(in byte3 v) => new byte2(v.x, v.y);
		public static explicit operator byte2(in byte4 v) => new byte2(v.x, v.y);
		public static explicit operator byte2(in sbyte2 v) => new byte2((byte)v.x, (byte)v.y);
		public static explicit operator byte2(in short2 v) => new byte2((byte)v.x, (byte)v.y);
		public static explicit operator byte2(in ushort2 v) => new byte2((byte)v.x, (byte)v.y);
		public static explicit operator byte2(in int2 v) => new byte2((byte)v.x, (byte)v.y);
		public static explicit operator byte2(in uint2 v) => new byte2((byte)v.x, (byte)v.y);
		public static explicit operator byte2(in long2 v) => new byte2((byte)v.x, (byte)v.y);
		public static explicit operator byte2(in ulong2 v) => new byte2((byte)v.x, (byte)v.y);
		public static explicit operator byte2(in float2 v) => new byte2((byte)v.x, (byte)v.y);
		public static explicit operator byte2(in double2 v) => new byte2((byte)v.x, (byte)v.y);

		public bool Equals(byte2 other) => this == other;

		public override bool Equals(object obj) => obj is byte2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
