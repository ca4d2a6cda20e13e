// Replacement for Elements.Core: ulong2, a vector of two ulong values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two ulong components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct ulong2 : IEquatable<ulong2>
	{
		public readonly ulong x;
		public readonly ulong y;

		public static readonly ulong2 Zero = new ulong2(0);
		public static readonly ulong2 One = new ulong2(1);
		public static readonly ulong2 MinValue = new ulong2(ulong.MinValue);
		public static readonly ulong2 MaxValue = new ulong2(ulong.MaxValue);

		public ulong2(ulong x, ulong y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public ulong2(ulong value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public ulong this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public ulong2 xy => new ulong2(x, y);
		public ulong2 yx => new ulong2(y, x);
		public ulong3 xy_ => new ulong3(x, y, default);
		public ulong3 x_y => new ulong3(x, default, y);
		public ulong3 _xy => new ulong3(default, x, y);
		public ulong2 x_ => new ulong2(x, default);
		public ulong2 _y => new ulong2(default, y);

		public static ulong2 operator +(in ulong2 a, in ulong2 b) => new ulong2(a.x + b.x, a.y + b.y);
		public static ulong2 operator +(in ulong2 a, ulong b) => new ulong2(a.x + b, a.y + b);
		public static ulong2 operator +(ulong a, in ulong2 b) => new ulong2(a + b.x, a + b.y);
		public static ulong2 operator -(in ulong2 a, in ulong2 b) => new ulong2(a.x - b.x, a.y - b.y);
		public static ulong2 operator -(in ulong2 a, ulong b) => new ulong2(a.x - b, a.y - b);
		public static ulong2 operator -(ulong a, in ulong2 b) => new ulong2(a - b.x, a - b.y);
		public static ulong2 operator *(in ulong2 a, in ulong2 b) => new ulong2(a.x * b.x, a.y * b.y);
		public static ulong2 operator *(in ulong2 a, ulong b) => new ulong2(a.x * b, a.y * b);
		public static ulong2 operator *(ulong a, in ulong2 b) => new ulong2(a * b.x, a * b.y);
		public static ulong2 operator /(in ulong2 a, in ulong2 b) => new ulong2(a.x / b.x, a.y / b.y);
		public static ulong2 operator /(in ulong2 a, ulong b) => new ulong2(a.x / b, a.y / b);
		public static ulong2 operator /(ulong a, in ulong2 b) => new ulong2(a / b.x, a / b.y);
		public static ulong2 operator %(in ulong2 a, in ulong2 b) => new ulong2(a.x % b.x, a.y % b.y);
		public static ulong2 operator %(in ulong2 a, ulong b) => new ulong2(a.x % b, a.y % b);
		public static ulong2 operator %(ulong a, in ulong2 b) => new ulong2(a % b.x, a % b.y);
		public static ulong2 operator &(in ulong2 a, in ulong2 b) => new ulong2(a.x & b.x, a.y & b.y);
		public static ulong2 operator |(in ulong2 a, in ulong2 b) => new ulong2(a.x | b.x, a.y | b.y);
		public static ulong2 operator ^(in ulong2 a, in ulong2 b) => new ulong2(a.x ^ b.x, a.y ^ b.y);
		public static ulong2 operator ~(in ulong2 a) => new ulong2(~a.x, ~a.y);
		public static ulong2 operator <<(in ulong2 a, int b) => new ulong2(a.x << b, a.y << b);
		public static ulong2 operator >>(in ulong2 a, int b) => new ulong2(a.x >> b, a.y >> b);

		public static bool2 operator <(in ulong2 a, in ulong2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in ulong2 a, ulong b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in ulong2 a, in ulong2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in ulong2 a, ulong b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in ulong2 a, in ulong2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in ulong2 a, ulong b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in ulong2 a, in ulong2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in ulong2 a, ulong b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in ulong2 a, in ulong2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in ulong2 a, in ulong2 b) => !(a == b);

		public static explicit operator ulong2(in ulong3 v) => new ulong2(v.x, v.y);
		public static explicit operator ulong2(in ulong4 v) => new ulong2(v.x, v.y);
		public static implicit operator ulong2(in byte2 v) => new ulong2(v.x, v.y);
		public static explicit operator ulong2(in sbyte2 v) => new ulong2((ulong)v.x, (ulong)v.y);
		public static explicit operator ulong2(in short2 v) => new ulong2((ulong)v.x, (ulong)v.y);
		public static implicit operator ulong2(in ushort2 v) => new ulong2(v.x, v.y);
		public static explicit operator ulong2(in int2 v) => new ulong2((ulong)v.x, (ulong)v.y);
		public static implicit operator ulong2(in uint2 v) => new ulong2(v.x, v.y);
		public static explicit operator ulong2(in long2 v) => new ulong2((ulong)v.x, (ulong)v.y);
		public static explicit operator ulong2(in float2 v) => new ulong2((ulong)v.x, (ulong)v.y);
		public static explicit operator ulong2(in double2 v) => new ulong2((ulong)v.x, (ulong)v.y);

		public bool Equals(ulong2 other) => this == other;

		public override bool Equals(object obj) => obj is ulong2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
