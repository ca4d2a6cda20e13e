// Replacement for Elements.Core: short2, a vector of two short values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two short components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct short2 : IEquatable<short2>
	{
		/// <summary>
		/// Immutable two-component short vector. Arithmetic is computed in int and cast back to
		/// short, so 30000 + 30000 = 60000 wraps to -5536 in the default unchecked context, and a
		/// zero divisor component throws. byte2 and sbyte2 convert to it implicitly because every
		/// value of theirs fits in a short. The other vector types need an explicit cast, applied
		/// to each component. Comparisons give a bool2 with one result per component; == needs both
		/// components equal.
		/// </summary>
		public readonly short x;
		public readonly short y;

		public static readonly short2 Zero = new short2(0);
		public static readonly short2 One = new short2(1);
		public static readonly short2 MinValue = new short2(short.MinValue);
		public static readonly short2 MaxValue = new short2(short.MaxValue);

		public short2(short x, short y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public short2(short value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public short this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public short2 xy => new short2(x, y);
		public short2 yx => new short2(y, x);
		public short3 xy_ => new short3(x, y, default);
		public short3 x_y => new short3(x, default, y);
		public short3 _xy => new short3(default, x, y);
		public short2 x_ => new short2(x, default);
		public short2 _y => new short2(default, y);

		public static short2 operator +(in short2 a, in short2 b) => new short2((short)(a.x + b.x), (short)(a.y + b.y));
		public static short2 operator +(in short2 a, short b) => new short2((short)(a.x + b), (short)(a.y + b));
		public static short2 operator +(short a, in short2 b) => new short2((short)(a + b.x), (short)(a + b.y));
		public static short2 operator -(in short2 a, in short2 b) => new short2((short)(a.x - b.x), (short)(a.y - b.y));
		public static short2 operator -(in short2 a, short b) => new short2((short)(a.x - b), (short)(a.y - b));
		public static short2 operator -(short a, in short2 b) => new short2((short)(a - b.x), (short)(a - b.y));
		public static short2 operator *(in short2 a, in short2 b) => new short2((short)(a.x * b.x), (short)(a.y * b.y));
		public static short2 operator *(in short2 a, short b) => new short2((short)(a.x * b), (short)(a.y * b));
		public static short2 operator *(short a, in short2 b) => new short2((short)(a * b.x), (short)(a * b.y));
		public static short2 operator /(in short2 a, in short2 b) => new short2((short)(a.x / b.x), (short)(a.y / b.y));
		public static short2 operator /(in short2 a, short b) => new short2((short)(a.x / b), (short)(a.y / b));
		public static short2 operator /(short a, in short2 b) => new short2((short)(a / b.x), (short)(a / b.y));
		public static short2 operator %(in short2 a, in short2 b) => new short2((short)(a.x % b.x), (short)(a.y % b.y));
		public static short2 operator %(in short2 a, short b) => new short2((short)(a.x % b), (short)(a.y % b));
		public static short2 operator %(short a, in short2 b) => new short2((short)(a % b.x), (short)(a % b.y));
		public static short2 operator -(in short2 a) => new short2((short)(-a.x), (short)(-a.y));
		public static short2 operator &(in short2 a, in short2 b) => new short2((short)(a.x & b.x), (short)(a.y & b.y));
		public static short2 operator |(in short2 a, in short2 b) => new short2((short)(a.x | b.x), (short)(a.y | b.y));
		public static short2 operator ^(in short2 a, in short2 b) => new short2((short)(a.x ^ b.x), (short)(a.y ^ b.y));
		public static short2 operator ~(in short2 a) => new short2((short)(~a.x), (short)(~a.y));
		public static short2 operator <<(in short2 a, int b) => new short2((short)(a.x << b), (short)(a.y << b));
		public static short2 operator >>(in short2 a, int b) => new short2((short)(a.x >> b), (short)(a.y >> b));

		public static bool2 operator <(in short2 a, in short2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in short2 a, short b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in short2 a, in short2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in short2 a, short b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in short2 a, in short2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in short2 a, short b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in short2 a, in short2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in short2 a, short b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in short2 a, in short2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in short2 a, in short2 b) => !(a == b);

		public static explicit operator short2(in short3 v) => new short2(v.x, v.y);
		public static explicit operator short2(in short4 v) => new short2(v.x, v.y);
		public static implicit operator short2(in byte2 v) => new short2(v.x, v.y);
		public static implicit operator short2(in sbyte2 v) => new short2(v.x, v.y);
		public static explicit operator short2(in ushort2 v) => new short2((short)v.x, (short)v.y);
		public static explicit operator short2(in int2 v) => new short2((short)v.x, (short)v.y);
		public static explicit operator short2(in uint2 v) => new short2((short)v.x, (short)v.y);
		public static explicit operator short2(in long2 v) => new short2((short)v.x, (short)v.y);
		public static explicit operator short2(in ulong2 v) => new short2((short)v.x, (short)v.y);
		public static explicit operator short2(in float2 v) => new short2((short)v.x, (short)v.y);
		public static explicit operator short2(in double2 v) => new short2((short)v.x, (short)v.y);

		public bool Equals(short2 other) => this == other;

		public override bool Equals(object obj) => obj is short2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
