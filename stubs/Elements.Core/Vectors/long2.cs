// Replacement for Elements.Core: long2, a vector of two long values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two long components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct long2 : IEquatable<long2>
	{
		public readonly long x;
		public readonly long y;

		public static readonly long2 Zero = new long2(0);
		public static readonly long2 One = new long2(1);
		public static readonly long2 MinValue = new long2(long.MinValue);
		public static readonly long2 MaxValue = new long2(long.MaxValue);

		public long2(long x, long y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public long2(long value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public long this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public long2 xy => new long2(x, y);
		public long2 yx => new long2(y, x);
		public long3 xy_ => new long3(x, y, default);
		public long3 x_y => new long3(x, default, y);
		public long3 _xy => new long3(default, x, y);
		public long2 x_ => new long2(x, default);
		public long2 _y => new long2(default, y);

		public static long2 operator +(in long2 a, in long2 b) => new long2(a.x + b.x, a.y + b.y);
		public static long2 operator +(in long2 a, long b) => new long2(a.x + b, a.y + b);
		public static long2 operator +(long a, in long2 b) => new long2(a + b.x, a + b.y);
		public static long2 operator -(in long2 a, in long2 b) => new long2(a.x - b.x, a.y - b.y);
		public static long2 operator -(in long2 a, long b) => new long2(a.x - b, a.y - b);
		public static long2 operator -(long a, in long2 b) => new long2(a - b.x, a - b.y);
		public static long2 operator *(in long2 a, in long2 b) => new long2(a.x * b.x, a.y * b.y);
		public static long2 operator *(in long2 a, long b) => new long2(a.x * b, a.y * b);
		public static long2 operator *(long a, in long2 b) => new long2(a * b.x, a * b.y);
		public static long2 operator /(in long2 a, in long2 b) => new long2(a.x / b.x, a.y / b.y);
		public static long2 operator /(in long2 a, long b) => new long2(a.x / b, a.y / b);
		public static long2 operator /(long a, in long2 b) => new long2(a / b.x, a / b.y);
		public static long2 operator %(in long2 a, in long2 b) => new long2(a.x % b.x, a.y % b.y);
		public static long2 operator %(in long2 a, long b) => new long2(a.x % b, a.y % b);
		public static long2 operator %(long a, in long2 b) => new long2(a % b.x, a % b.y);
		public static long2 operator -(in long2 a) => new long2(-a.x, -a.y);
		public static long2 operator &(in long2 a, in long2 b) => new long2(a.x & b.x, a.y & b.y);
		public static long2 operator |(in long2 a, in long2 b) => new long2(a.x | b.x, a.y | b.y);
		public static long2 operator ^(in long2 a, in long2 b) => new long2(a.x ^ b.x, a.y ^ b.y);
		public static long2 operator ~(in long2 a) => new long2(~a.x, ~a.y);
		public static long2 operator <<(in long2 a, int b) => new long2(a.x << b, a.y << b);
		public static long2 operator >>(in long2 a, int b) => new long2(a.x >> b, a.y >> b);

		public static bool2 operator <(in long2 a, in long2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in long2 a, long b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in long2 a, in long2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in long2 a, long b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in long2 a, in long2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in long2 a, long b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in long2 a, in long2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in long2 a, long b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in long2 a, in long2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in long2 a, in long2 b) => !(a == b);

		public static explicit operator long2(in long3 v) => new long2(v.x, v.y);
		public static explicit operator long2(in long4 v) => new long2(v.x, v.y);
		public static implicit operator long2(in byte2 v) => new long2(v.x, v.y);
		public static implicit operator long2(in sbyte2 v) => new long2(v.x, v.y);
		public static implicit operator long2(in short2 v) => new long2(v.x, v.y);
		public static implicit operator long2(in ushort2 v) => new long2(v.x, v.y);
		public static implicit operator long2(in int2 v) => new long2(v.x, v.y);
		public static implicit operator long2(in uint2 v) => new long2(v.x, v.y);
		public static explicit operator long2(in ulong2 v) => new long2((long)v.x, (long)v.y);
		public static explicit operator long2(in float2 v) => new long2((long)v.x, (long)v.y);
		public static explicit operator long2(in double2 v) => new long2((long)v.x, (long)v.y);

		public bool Equals(long2 other) => this == other;

		public override bool Equals(object obj) => obj is long2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
