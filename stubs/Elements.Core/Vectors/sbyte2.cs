// Replacement for Elements.Core: sbyte2, a vector of two sbyte values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of two sbyte components (x, y). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct sbyte2 : IEquatable<sbyte2>
	{
		/// <summary>
		/// Immutable two-component sbyte vector: every operator builds a new value from x and y and
		/// never changes the operands. Each arithmetic result is computed in int and cast back to
		/// sbyte, so in the default unchecked context 100 + 100 gives 200, which wraps to -56.
		/// Integer division or remainder by a zero component throws. Comparisons give a bool2 with
		/// one result per component, while == is true only when both components match. Swizzles
		/// with an underscore fill that slot with 0.
		/// </summary>
		public readonly sbyte x;
		public readonly sbyte y;

		public static readonly sbyte2 Zero = new sbyte2(0);
		public static readonly sbyte2 One = new sbyte2(1);
		public static readonly sbyte2 MinValue = new sbyte2(sbyte.MinValue);
		public static readonly sbyte2 MaxValue = new sbyte2(sbyte.MaxValue);

		public sbyte2(sbyte x, sbyte y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>Every component set to the same value.</summary>
		public sbyte2(sbyte value)
			: this(value, value)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public sbyte this[int index] => index switch
		{
			0 => x,
			1 => y,
			_ => default
		};

		public sbyte2 xy => new sbyte2(x, y);
		public sbyte2 yx => new sbyte2(y, x);
		public sbyte3 xy_ => new sbyte3(x, y, default);
		public sbyte3 x_y => new sbyte3(x, default, y);
		public sbyte3 _xy => new sbyte3(default, x, y);
		public sbyte2 x_ => new sbyte2(x, default);
		public sbyte2 _y => new sbyte2(default, y);

		public static sbyte2 operator +(in sbyte2 a, in sbyte2 b) => new sbyte2((sbyte)(a.x + b.x), (sbyte)(a.y + b.y));
		public static sbyte2 operator +(in sbyte2 a, sbyte b) => new sbyte2((sbyte)(a.x + b), (sbyte)(a.y + b));
		public static sbyte2 operator +(sbyte a, in sbyte2 b) => new sbyte2((sbyte)(a + b.x), (sbyte)(a + b.y));
		public static sbyte2 operator -(in sbyte2 a, in sbyte2 b) => new sbyte2((sbyte)(a.x - b.x), (sbyte)(a.y - b.y));
		public static sbyte2 operator -(in sbyte2 a, sbyte b) => new sbyte2((sbyte)(a.x - b), (sbyte)(a.y - b));
		public static sbyte2 operator -(sbyte a, in sbyte2 b) => new sbyte2((sbyte)(a - b.x), (sbyte)(a - b.y));
		public static sbyte2 operator *(in sbyte2 a, in sbyte2 b) => new sbyte2((sbyte)(a.x * b.x), (sbyte)(a.y * b.y));
		public static sbyte2 operator *(in sbyte2 a, sbyte b) => new sbyte2((sbyte)(a.x * b), (sbyte)(a.y * b));
		public static sbyte2 operator *(sbyte a, in sbyte2 b) => new sbyte2((sbyte)(a * b.x), (sbyte)(a * b.y));
		public static sbyte2 operator /(in sbyte2 a, in sbyte2 b) => new sbyte2((sbyte)(a.x / b.x), (sbyte)(a.y / b.y));
		public static sbyte2 operator /(in sbyte2 a, sbyte b) => new sbyte2((sbyte)(a.x / b), (sbyte)(a.y / b));
		public static sbyte2 operator /(sbyte a, in sbyte2 b) => new sbyte2((sbyte)(a / b.x), (sbyte)(a / b.y));
		public static sbyte2 operator %(in sbyte2 a, in sbyte2 b) => new sbyte2((sbyte)(a.x % b.x), (sbyte)(a.y % b.y));
		public static sbyte2 operator %(in sbyte2 a, sbyte b) => new sbyte2((sbyte)(a.x % b), (sbyte)(a.y % b));
		public static sbyte2 operator %(sbyte a, in sbyte2 b) => new sbyte2((sbyte)(a % b.x), (sbyte)(a % b.y));
		public static sbyte2 operator -(in sbyte2 a) => new sbyte2((sbyte)(-a.x), (sbyte)(-a.y));
		public static sbyte2 operator &(in sbyte2 a, in sbyte2 b) => new sbyte2((sbyte)(a.x & b.x), (sbyte)(a.y & b.y));
		public static sbyte2 operator |(in sbyte2 a, in sbyte2 b) => new sbyte2((sbyte)(a.x | b.x), (sbyte)(a.y | b.y));
		public static sbyte2 operator ^(in sbyte2 a, in sbyte2 b) => new sbyte2((sbyte)(a.x ^ b.x), (sbyte)(a.y ^ b.y));
		public static sbyte2 operator ~(in sbyte2 a) => new sbyte2((sbyte)(~a.x), (sbyte)(~a.y));
		public static sbyte2 operator <<(in sbyte2 a, int b) => new sbyte2((sbyte)(a.x << b), (sbyte)(a.y << b));
		public static sbyte2 operator >>(in sbyte2 a, int b) => new sbyte2((sbyte)(a.x >> b), (sbyte)(a.y >> b));

		public static bool2 operator <(in sbyte2 a, in sbyte2 b) => new bool2(a.x < b.x, a.y < b.y);
		public static bool2 operator <(in sbyte2 a, sbyte b) => new bool2(a.x < b, a.y < b);
		public static bool2 operator >(in sbyte2 a, in sbyte2 b) => new bool2(a.x > b.x, a.y > b.y);
		public static bool2 operator >(in sbyte2 a, sbyte b) => new bool2(a.x > b, a.y > b);
		public static bool2 operator <=(in sbyte2 a, in sbyte2 b) => new bool2(a.x <= b.x, a.y <= b.y);
		public static bool2 operator <=(in sbyte2 a, sbyte b) => new bool2(a.x <= b, a.y <= b);
		public static bool2 operator >=(in sbyte2 a, in sbyte2 b) => new bool2(a.x >= b.x, a.y >= b.y);
		public static bool2 operator >=(in sbyte2 a, sbyte b) => new bool2(a.x >= b, a.y >= b);

		public static bool operator ==(in sbyte2 a, in sbyte2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(in sbyte2 a, in sbyte2 b) => !(a == b);

		public static explicit operator sbyte2(in sbyte3 v) => new sbyte2(v.x, v.y);
		public static explicit operator sbyte2(in sbyte4 v) => new sbyte2(v.x, v.y);
		public static explicit operator sbyte2(in byte2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);
		public static explicit operator sbyte2(in short2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);
		public static explicit operator sbyte2(in ushort2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);
		public static explicit operator sbyte2(in int2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);
		public static explicit operator sbyte2(in uint2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);
		public static explicit operator sbyte2(in long2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);
		public static explicit operator sbyte2(in ulong2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);
		public static explicit operator sbyte2(in float2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);
		public static explicit operator sbyte2(in double2 v) => new sbyte2((sbyte)v.x, (sbyte)v.y);

		public bool Equals(sbyte2 other) => this == other;

		public override bool Equals(object obj) => obj is sbyte2 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}]";
	}
}
