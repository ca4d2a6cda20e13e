// Replacement for Elements.Core: sbyte4, a vector of four sbyte values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four sbyte components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct sbyte4 : IEquatable<sbyte4>
	{
		/// <summary>
		/// Immutable four-component sbyte vector. Its constructors assemble it from sbyte2 or
		/// sbyte3 parts, and z and w become 0 when they are left out, as with the implicit
		/// conversions from sbyte2 and sbyte3. Arithmetic is computed in int and cast back to
		/// sbyte, so 64 * 2 = 128 wraps to -128 in the default unchecked context, and a zero
		/// divisor component throws. No swizzle reads w. Comparisons give a bool4 with one result
		/// per component; == needs all four components equal.
		/// </summary>
		public readonly sbyte x;
		public readonly sbyte y;
		public readonly sbyte z;
		public readonly sbyte w;

		public static readonly sbyte4 Zero = new sbyte4(0);
		public static readonly sbyte4 One = new sbyte4(1);
		public static readonly sbyte4 MinValue = new sbyte4(sbyte.MinValue);
		public static readonly sbyte4 MaxValue = new sbyte4(sbyte.MaxValue);

		public sbyte4(sbyte x, sbyte y, sbyte z, sbyte w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public sbyte4(sbyte value)
			: this(value, value, value, value)
		{
		}

		public sbyte4(in sbyte2 xy, sbyte z = default, sbyte w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public sbyte4(in sbyte3 xyz, sbyte w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public sbyte4(in sbyte2 xy, in sbyte2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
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
			2 => z,
			3 => w,
			_ => default
		};

		public sbyte2 xy => new sbyte2(x, y);
		public sbyte2 yx => new sbyte2(y, x);
		public sbyte2 xz => new sbyte2(x, z);
		public sbyte3 xyz => new sbyte3(x, y, z);
		public sbyte3 xzy => new sbyte3(x, z, y);
		public sbyte3 yxz => new sbyte3(y, x, z);
		public sbyte3 zyx => new sbyte3(z, y, x);
		public sbyte3 zxy => new sbyte3(z, x, y);
		public sbyte3 x_z => new sbyte3(x, default, z);
		public sbyte3 xy_ => new sbyte3(x, y, default);
		public sbyte3 x_y => new sbyte3(x, default, y);
		public sbyte3 _xy => new sbyte3(default, x, y);
		public sbyte2 x_ => new sbyte2(x, default);
		public sbyte2 _y => new sbyte2(default, y);

		public static sbyte4 operator +(in sbyte4 a, in sbyte4 b) => new sbyte4((sbyte)(a.x + b.x), (sbyte)(a.y + b.y), (sbyte)(a.z + b.z), (sbyte)(a.w + b.w));
		public static sbyte4 operator +(in sbyte4 a, sbyte b) => new sbyte4((sbyte)(a.x + b), (sbyte)(a.y + b), (sbyte)(a.z + b), (sbyte)(a.w + b));
		public static sbyte4 operator +(sbyte a, in sbyte4 b) => new sbyte4((sbyte)(a + b.x), (sbyte)(a + b.y), (sbyte)(a + b.z), (sbyte)(a + b.w));
		public static sbyte4 operator -(in sbyte4 a, in sbyte4 b) => new sbyte4((sbyte)(a.x - b.x), (sbyte)(a.y - b.y), (sbyte)(a.z - b.z), (sbyte)(a.w - b.w));
		public static sbyte4 operator -(in sbyte4 a, sbyte b) => new sbyte4((sbyte)(a.x - b), (sbyte)(a.y - b), (sbyte)(a.z - b), (sbyte)(a.w - b));
		public static sbyte4 operator -(sbyte a, in sbyte4 b) => new sbyte4((sbyte)(a - b.x), (sbyte)(a - b.y), (sbyte)(a - b.z), (sbyte)(a - b.w));
		public static sbyte4 operator *(in sbyte4 a, in sbyte4 b) => new sbyte4((sbyte)(a.x * b.x), (sbyte)(a.y * b.y), (sbyte)(a.z * b.z), (sbyte)(a.w * b.w));
		public static sbyte4 operator *(in sbyte4 a, sbyte b) => new sbyte4((sbyte)(a.x * b), (sbyte)(a.y * b), (sbyte)(a.z * b), (sbyte)(a.w * b));
		public static sbyte4 operator *(sbyte a, in sbyte4 b) => new sbyte4((sbyte)(a * b.x), (sbyte)(a * b.y), (sbyte)(a * b.z), (sbyte)(a * b.w));
		public static sbyte4 operator /(in sbyte4 a, in sbyte4 b) => new sbyte4((sbyte)(a.x / b.x), (sbyte)(a.y / b.y), (sbyte)(a.z / b.z), (sbyte)(a.w / b.w));
		public static sbyte4 operator /(in sbyte4 a, sbyte b) => new sbyte4((sbyte)(a.x / b), (sbyte)(a.y / b), (sbyte)(a.z / b), (sbyte)(a.w / b));
		public static sbyte4 operator /(sbyte a, in sbyte4 b) => new sbyte4((sbyte)(a / b.x), (sbyte)(a / b.y), (sbyte)(a / b.z), (sbyte)(a / b.w));
		public static sbyte4 operator %(in sbyte4 a, in sbyte4 b) => new sbyte4((sbyte)(a.x % b.x), (sbyte)(a.y % b.y), (sbyte)(a.z % b.z), (sbyte)(a.w % b.w));
		public static sbyte4 operator %(in sbyte4 a, sbyte b) => new sbyte4((sbyte)(a.x % b), (sbyte)(a.y % b), (sbyte)(a.z % b), (sbyte)(a.w % b));
		public static sbyte4 operator %(sbyte a, in sbyte4 b) => new sbyte4((sbyte)(a % b.x), (sbyte)(a % b.y), (sbyte)(a % b.z), (sbyte)(a % b.w));
		public static sbyte4 operator -(in sbyte4 a) => new sbyte4((sbyte)(-a.x), (sbyte)(-a.y), (sbyte)(-a.z), (sbyte)(-a.w));
		public static sbyte4 operator &(in sbyte4 a, in sbyte4 b) => new sbyte4((sbyte)(a.x & b.x), (sbyte)(a.y & b.y), (sbyte)(a.z & b.z), (sbyte)(a.w & b.w));
		public static sbyte4 operator |(in sbyte4 a, in sbyte4 b) => new sbyte4((sbyte)(a.x | b.x), (sbyte)(a.y | b.y), (sbyte)(a.z | b.z), (sbyte)(a.w | b.w));
		public static sbyte4 operator ^(in sbyte4 a, in sbyte4 b) => new sbyte4((sbyte)(a.x ^ b.x), (sbyte)(a.y ^ b.y), (sbyte)(a.z ^ b.z), (sbyte)(a.w ^ b.w));
		public static sbyte4 operator ~(in sbyte4 a) => new sbyte4((sbyte)(~a.x), (sbyte)(~a.y), (sbyte)(~a.z), (sbyte)(~a.w));
		public static sbyte4 operator <<(in sbyte4 a, int b) => new sbyte4((sbyte)(a.x << b), (sbyte)(a.y << b), (sbyte)(a.z << b), (sbyte)(a.w << b));
		public static sbyte4 operator >>(in sbyte4 a, int b) => new sbyte4((sbyte)(a.x >> b), (sbyte)(a.y >> b), (sbyte)(a.z >> b), (sbyte)(a.w >> b));

		public static bool4 operator <(in sbyte4 a, in sbyte4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in sbyte4 a, sbyte b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in sbyte4 a, in sbyte4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in sbyte4 a, sbyte b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in sbyte4 a, in sbyte4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in sbyte4 a, sbyte b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in sbyte4 a, in sbyte4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in sbyte4 a, sbyte b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in sbyte4 a, in sbyte4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in sbyte4 a, in sbyte4 b) => !(a == b);

		public static implicit operator sbyte4(in sbyte2 v) => new sbyte4(v.x, v.y, default, default);
		public static implicit operator sbyte4(in sbyte3 v) => new sbyte4(v.x, v.y, v.z, default);
		public static explicit operator sbyte4(in byte4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
		public static explicit operator sbyte4(in short4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
		public static explicit operator sbyte4(in ushort4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
		public static explicit operator sbyte4(in int4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
		public static explicit operator sbyte4(in uint4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
		public static explicit operator sbyte4(in long4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
		public static explicit operator sbyte4(in ulong4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
		public static explicit operator sbyte4(in float4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);
		public static explicit operator sbyte4(in double4 v) => new sbyte4((sbyte)v.x, (sbyte)v.y, (sbyte)v.z, (sbyte)v.w);

		public bool Equals(sbyte4 other) => this == other;

		public override bool Equals(object obj) => obj is sbyte4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
