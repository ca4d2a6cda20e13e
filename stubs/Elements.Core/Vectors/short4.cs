// Replacement for Elements.Core: short4, a vector of four short values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four short components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct short4 : IEquatable<short4>
	{
		public readonly short x;
		public readonly short y;
		public readonly short z;
		public readonly short w;

		public static readonly short4 Zero = new short4(0);
		public static readonly short4 One = new short4(1);
		public static readonly short4 MinValue = new short4(short.MinValue);
		public static readonly short4 MaxValue = new short4(short.MaxValue);

		public short4(short x, short y, short z, short w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public short4(short value)
			: this(value, value, value, value)
		{
		}

		public short4(in short2 xy, short z = default, short w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public short4(in short3 xyz, short w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public short4(in short2 xy, in short2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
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
			2 => z,
			3 => w,
			_ => default
		};

		public short2 xy => new short2(x, y);
		public short2 yx => new short2(y, x);
		public short2 xz => new short2(x, z);
		public short3 xyz => new short3(x, y, z);
		public short3 xzy => new short3(x, z, y);
		public short3 yxz => new short3(y, x, z);
		public short3 zyx => new short3(z, y, x);
		public short3 zxy => new short3(z, x, y);
		public short3 x_z => new short3(x, default, z);
		public short3 xy_ => new short3(x, y, default);
		public short3 x_y => new short3(x, default, y);
		public short3 _xy => new short3(default, x, y);
		public short2 x_ => new short2(x, default);
		public short2 _y => new short2(default, y);

		public static short4 operator +(in short4 a, in short4 b) => new short4((short)(a.x + b.x), (short)(a.y + b.y), (short)(a.z + b.z), (short)(a.w + b.w));
		public static short4 operator +(in short4 a, short b) => new short4((short)(a.x + b), (short)(a.y + b), (short)(a.z + b), (short)(a.w + b));
		public static short4 operator +(short a, in short4 b) => new short4((short)(a + b.x), (short)(a + b.y), (short)(a + b.z), (short)(a + b.w));
		public static short4 operator -(in short4 a, in short4 b) => new short4((short)(a.x - b.x), (short)(a.y - b.y), (short)(a.z - b.z), (short)(a.w - b.w));
		public static short4 operator -(in short4 a, short b) => new short4((short)(a.x - b), (short)(a.y - b), (short)(a.z - b), (short)(a.w - b));
		public static short4 operator -(short a, in short4 b) => new short4((short)(a - b.x), (short)(a - b.y), (short)(a - b.z), (short)(a - b.w));
		public static short4 operator *(in short4 a, in short4 b) => new short4((short)(a.x * b.x), (short)(a.y * b.y), (short)(a.z * b.z), (short)(a.w * b.w));
		public static short4 operator *(in short4 a, short b) => new short4((short)(a.x * b), (short)(a.y * b), (short)(a.z * b), (short)(a.w * b));
		public static short4 operator *(short a, in short4 b) => new short4((short)(a * b.x), (short)(a * b.y), (short)(a * b.z), (short)(a * b.w));
		public static short4 operator /(in short4 a, in short4 b) => new short4((short)(a.x / b.x), (short)(a.y / b.y), (short)(a.z / b.z), (short)(a.w / b.w));
		public static short4 operator /(in short4 a, short b) => new short4((short)(a.x / b), (short)(a.y / b), (short)(a.z / b), (short)(a.w / b));
		public static short4 operator /(short a, in short4 b) => new short4((short)(a / b.x), (short)(a / b.y), (short)(a / b.z), (short)(a / b.w));
		public static short4 operator %(in short4 a, in short4 b) => new short4((short)(a.x % b.x), (short)(a.y % b.y), (short)(a.z % b.z), (short)(a.w % b.w));
		public static short4 operator %(in short4 a, short b) => new short4((short)(a.x % b), (short)(a.y % b), (short)(a.z % b), (short)(a.w % b));
		public static short4 operator %(short a, in short4 b) => new short4((short)(a % b.x), (short)(a % b.y), (short)(a % b.z), (short)(a % b.w));
		public static short4 operator -(in short4 a) => new short4((short)(-a.x), (short)(-a.y), (short)(-a.z), (short)(-a.w));
		public static short4 operator &(in short4 a, in short4 b) => new short4((short)(a.x & b.x), (short)(a.y & b.y), (short)(a.z & b.z), (short)(a.w & b.w));
		public static short4 operator |(in short4 a, in short4 b) => new short4((short)(a.x | b.x), (short)(a.y | b.y), (short)(a.z | b.z), (short)(a.w | b.w));
		public static short4 operator ^(in short4 a, in short4 b) => new short4((short)(a.x ^ b.x), (short)(a.y ^ b.y), (short)(a.z ^ b.z), (short)(a.w ^ b.w));
		public static short4 operator ~(in short4 a) => new short4((short)(~a.x), (short)(~a.y), (short)(~a.z), (short)(~a.w));
		public static short4 operator <<(in short4 a, int b) => new short4((short)(a.x << b), (short)(a.y << b), (short)(a.z << b), (short)(a.w << b));
		public static short4 operator >>(in short4 a, int b) => new short4((short)(a.x >> b), (short)(a.y >> b), (short)(a.z >> b), (short)(a.w >> b));

		public static bool4 operator <(in short4 a, in short4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in short4 a, short b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in short4 a, in short4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in short4 a, short b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in short4 a, in short4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in short4 a, short b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in short4 a, in short4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in short4 a, short b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in short4 a, in short4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in short4 a, in short4 b) => !(a == b);

		public static implicit operator short4(in short2 v) => new short4(v.x, v.y, default, default);
		public static implicit operator short4(in short3 v) => new short4(v.x, v.y, v.z, default);
		public static implicit operator short4(in byte4 v) => new short4(v.x, v.y, v.z, v.w);
		public static implicit operator short4(in sbyte4 v) => new short4(v.x, v.y, v.z, v.w);
		public static explicit operator short4(in ushort4 v) => new short4((short)v.x, (short)v.y, (short)v.z, (short)v.w);
		public static explicit operator short4(in int4 v) => new short4((short)v.x, (short)v.y, (short)v.z, (short)v.w);
		public static explicit operator short4(in uint4 v) => new short4((short)v.x, (short)v.y, (short)v.z, (short)v.w);
		public static explicit operator short4(in long4 v) => new short4((short)v.x, (short)v.y, (short)v.z, (short)v.w);
		public static explicit operator short4(in ulong4 v) => new short4((short)v.x, (short)v.y, (short)v.z, (short)v.w);
		public static explicit operator short4(in float4 v) => new short4((short)v.x, (short)v.y, (short)v.z, (short)v.w);
		public static explicit operator short4(in double4 v) => new short4((short)v.x, (short)v.y, (short)v.z, (short)v.w);

		public bool Equals(short4 other) => this == other;

		public override bool Equals(object obj) => obj is short4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
