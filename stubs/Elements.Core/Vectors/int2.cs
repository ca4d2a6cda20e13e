// Replacement for Elements.Core: int2, a vector of two int values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two int components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct int2 : IEquatable<int2>
	{
		/// <summary>
		/// Holds two immutable ints and builds every result as a new value. Arithmetic, bitwise and
		/// shift operators work per component with C# integer rules, so / and % by a zero component
		/// throw DivideByZeroException, and division truncates toward zero, so (7, -7) / 2 gives
		/// (3, -3). Comparisons give a bool2 mask, and == against another int2 gives one bool,
		/// while == against a scalar int gives a bool2. Narrowing conversions from unsigned, long
		/// and floating vectors are explicit casts per component, so a float2 of (2.7, -2.7)
		/// becomes (2, -2).
		/// </summary>
		public readonly int x;
		public readonly int y;

		public static readonly int2 Zero = new int2(0);
		public static readonly int2 One = new int2(1);
		public static readonly int2 MinValue = new int2(int.MinValue);
		public static readonly int2 MaxValue = new int2(int.MaxValue);

		public int2(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public int2(int value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public int this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public int2 xy => new int2(x, y);
		public int2 yx => new int2(y, x);
		public int3 xy_ => new int3(x, y, default);
		public int3 x_y => new int3(x, default, y);
		public int3 _xy => new int3(default, x, y);
		public int2 x_ => new int2(x, default);
		public int2 _y => new int2(default, y);

		public static int2 operator +(in int2 a, in int2 b) => new int2(a.x + b.x, a.y + b.y);
		public static int2 operator +(in int2 a, int b) => new int2(a.x + b, a.y + b);
		public static int2 operator +(int a, in int2 b) => new int2(a + b.x, a + b.y);
		public static int2 operator -(in int2 a, in int2 b) => new int2(a.x - b.x, a.y - b.y);
		public static int2 operator -(in int2 a, int b) => new int2(a.x - b, a.y - b);
		public static int2 operator -(int a, in int2 b) => new int2(a - b.x, a - b.y);
		public static int2 operator *(in int2 a, in int2 b) => new int2(a.x * b.x, a.y * b.y);
		public static int2 operator *(in int2 a, int b) => new int2(a.x * b, a.y * b);
		public static int2 operator *(int a, in int2 b) => new int2(a * b.x, a * b.y);
		public static int2 operator /(in int2 a, in int2 b) => new int2(a.x / b.x, a.y / b.y);
		public static int2 operator /(in int2 a, int b) => new int2(a.x / b, a.y / b);
		public static int2 operator /(int a, in int2 b) => new int2(a / b.x, a / b.y);
		public static int2 operator %(in int2 a, in int2 b) => new int2(a.x % b.x, a.y % b.y);
		public static int2 operator %(in int2 a, int b) => new int2(a.x % b, a.y % b);
		public static int2 operator %(int a, in int2 b) => new int2(a % b.x, a % b.y);
		public static int2 operator -(in int2 a) => new int2(-a.x, -a.y);
		public static int2 operator &(in int2 a, in int2 b) => new int2(a.x & b.x, a.y & b.y);
		public static int2 operator |(in int2 a, in int2 b) => new int2(a.x | b.x, a.y | b.y);
		public static int2 operator ^(in int2 a, in int2 b) => new int2(a.x ^ b.x, a.y ^ b.y);
		public static int2 operator ~(in int2 a) => new int2(~a.x, ~a.y);
		public static int2 operator <<(in int2 a, int b) => new int2(a.x << b, a.y << b);
		public static int2 operator >>(in int2 a, int b) => new int2(a.x >> b, a.y >> b);

		public static bool2 operator <(in int2 a, in int2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in int2 a, int b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in int2 a, in int2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in int2 a, int b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in int2 a, in int2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in int2 a, int b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in int2 a, in int2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in int2 a, int b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in int2 a, in int2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in int2 a, in int2 b) => !(a == b);
		public static bool2 operator ==(in int2 a, int b) => new bool2(a.x == b, a.y == b);
		public static bool2 operator !=(in int2 a, int b) => new bool2(a.x != b, a.y != b);

		public static explicit operator int2(in int3 v) => new int2(v.x, v.y);
		public static explicit operator int2(in int4 v) => new int2(v.x, v.y);
		public static implicit operator int2(in byte2 v) => new int2(v.x, v.y);
		public static implicit operator int2(in sbyte2 v) => new int2(v.x, v.y);
		public static implicit operator int2(in short2 v) => new int2(v.x, v.y);
		public static implicit operator int2(in ushort2 v) => new int2(v.x, v.y);
		public static explicit operator int2(in uint2 v) => new int2((int)v.x, (int)v.y);
		public static explicit operator int2(in long2 v) => new int2((int)v.x, (int)v.y);
		public static explicit operator int2(in ulong2 v) => new int2((int)v.x, (int)v.y);
		public static explicit operator int2(in float2 v) => new int2((int)v.x, (int)v.y);
		public static explicit operator int2(in double2 v) => new int2((int)v.x, (int)v.y);

		public bool Equals(int2 other) => this == other;

		public override bool Equals(object obj) => obj is int2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
