// Replacement for Elements.Core: ushort2, a vector of two ushort values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two ushort components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct ushort2 : IEquatable<ushort2>
	{
		public readonly ushort x;
		public readonly ushort y;

		public static readonly ushort2 Zero = new ushort2(0);
		public static readonly ushort2 One = new ushort2(1);
		public static readonly ushort2 MinValue = new ushort2(ushort.MinValue);
		public static readonly ushort2 MaxValue = new ushort2(ushort.MaxValue);

		public ushort2(ushort x, ushort y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public ushort2(ushort value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public ushort this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public ushort2 xy => new ushort2(x, y);
		public ushort2 yx => new ushort2(y, x);
		public ushort3 xy_ => new ushort3(x, y, default);
		public ushort3 x_y => new ushort3(x, default, y);
		public ushort3 _xy => new ushort3(default, x, y);
		public ushort2 x_ => new ushort2(x, default);
		public ushort2 _y => new ushort2(default, y);

		public static ushort2 operator +(in ushort2 a, in ushort2 b) => new ushort2((ushort)(a.x + b.x), (ushort)(a.y + b.y));
		public static ushort2 operator +(in ushort2 a, ushort b) => new ushort2((ushort)(a.x + b), (ushort)(a.y + b));
		public static ushort2 operator +(ushort a, in ushort2 b) => new ushort2((ushort)(a + b.x), (ushort)(a + b.y));
		public static ushort2 operator -(in ushort2 a, in ushort2 b) => new ushort2((ushort)(a.x - b.x), (ushort)(a.y - b.y));
		public static ushort2 operator -(in ushort2 a, ushort b) => new ushort2((ushort)(a.x - b), (ushort)(a.y - b));
		public static ushort2 operator -(ushort a, in ushort2 b) => new ushort2((ushort)(a - b.x), (ushort)(a - b.y));
		public static ushort2 operator *(in ushort2 a, in ushort2 b) => new ushort2((ushort)(a.x * b.x), (ushort)(a.y * b.y));
		public static ushort2 operator *(in ushort2 a, ushort b) => new ushort2((ushort)(a.x * b), (ushort)(a.y * b));
		public static ushort2 operator *(ushort a, in ushort2 b) => new ushort2((ushort)(a * b.x), (ushort)(a * b.y));
		public static ushort2 operator /(in ushort2 a, in ushort2 b) => new ushort2((ushort)(a.x / b.x), (ushort)(a.y / b.y));
		public static ushort2 operator /(in ushort2 a, ushort b) => new ushort2((ushort)(a.x / b), (ushort)(a.y / b));
		public static ushort2 operator /(ushort a, in ushort2 b) => new ushort2((ushort)(a / b.x), (ushort)(a / b.y));
		public static ushort2 operator %(in ushort2 a, in ushort2 b) => new ushort2((ushort)(a.x % b.x), (ushort)(a.y % b.y));
		public static ushort2 operator %(in ushort2 a, ushort b) => new ushort2((ushort)(a.x % b), (ushort)(a.y % b));
		public static ushort2 operator %(ushort a, in ushort2 b) => new ushort2((ushort)(a % b.x), (ushort)(a % b.y));
		public static ushort2 operator &(in ushort2 a, in ushort2 b) => new ushort2((ushort)(a.x & b.x), (ushort)(a.y & b.y));
		public static ushort2 operator |(in ushort2 a, in ushort2 b) => new ushort2((ushort)(a.x | b.x), (ushort)(a.y | b.y));
		public static ushort2 operator ^(in ushort2 a, in ushort2 b) => new ushort2((ushort)(a.x ^ b.x), (ushort)(a.y ^ b.y));
		public static ushort2 operator ~(in ushort2 a) => new ushort2((ushort)(~a.x), (ushort)(~a.y));
		public static ushort2 operator <<(in ushort2 a, int b) => new ushort2((ushort)(a.x << b), (ushort)(a.y << b));
		public static ushort2 operator >>(in ushort2 a, int b) => new ushort2((ushort)(a.x >> b), (ushort)(a.y >> b));

		public static bool2 operator <(in ushort2 a, in ushort2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in ushort2 a, ushort b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in ushort2 a, in ushort2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in ushort2 a, ushort b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in ushort2 a, in ushort2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in ushort2 a, ushort b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in ushort2 a, in ushort2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in ushort2 a, ushort b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in ushort2 a, in ushort2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in ushort2 a, in ushort2 b) => !(a == b);

		public static explicit operator ushort2(in ushort3 v) => new ushort2(v.x, v.y);
		public static explicit operator ushort2(in ushort4 v) => new ushort2(v.x, v.y);
		public static implicit operator ushort2(in byte2 v) => new ushort2(v.x, v.y);
		public static explicit operator ushort2(in sbyte2 v) => new ushort2((ushort)v.x, (ushort)v.y);
		public static explicit operator ushort2(in short2 v) => new ushort2((ushort)v.x, (ushort)v.y);
		public static explicit operator ushort2(in int2 v) => new ushort2((ushort)v.x, (ushort)v.y);
		public static explicit operator ushort2(in uint2 v) => new ushort2((ushort)v.x, (ushort)v.y);
		public static explicit operator ushort2(in long2 v) => new ushort2((ushort)v.x, (ushort)v.y);
		public static explicit operator ushort2(in ulong2 v) => new ushort2((ushort)v.x, (ushort)v.y);
		public static explicit operator ushort2(in float2 v) => new ushort2((ushort)v.x, (ushort)v.y);
		public static explicit operator ushort2(in double2 v) => new ushort2((ushort)v.x, (ushort)v.y);

		public bool Equals(ushort2 other) => this == other;

		public override bool Equals(object obj) => obj is ushort2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
