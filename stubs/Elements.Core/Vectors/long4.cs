// Replacement for Elements.Core: long4, a vector of four long values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four long components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct long4 : IEquatable<long4>
	{
		public readonly long x;
		public readonly long y;
		public readonly long z;
		public readonly long w;

		public static readonly long4 Zero = new long4(0);
		public static readonly long4 One = new long4(1);
		public static readonly long4 MinValue = new long4(long.MinValue);
		public static readonly long4 MaxValue = new long4(long.MaxValue);

		public long4(long x, long y, long z, long w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public long4(long value)
			: this(value, value, value, value)
		{
		}

		public long4(in long2 xy, long z = default, long w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public long4(in long3 xyz, long w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public long4(in long2 xy, in long2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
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
			2 => z,
			3 => w,
			_ => default
		};

		public long2 xy => new long2(x, y);
		public long2 yx => new long2(y, x);
		public long2 xz => new long2(x, z);
		public long3 xyz => new long3(x, y, z);
		public long3 xzy => new long3(x, z, y);
		public long3 yxz => new long3(y, x, z);
		public long3 zyx => new long3(z, y, x);
		public long3 zxy => new long3(z, x, y);
		public long3 x_z => new long3(x, default, z);
		public long3 xy_ => new long3(x, y, default);
		public long3 x_y => new long3(x, default, y);
		public long3 _xy => new long3(default, x, y);
		public long2 x_ => new long2(x, default);
		public long2 _y => new long2(default, y);

		public static long4 operator +(in long4 a, in long4 b) => new long4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
		public static long4 operator +(in long4 a, long b) => new long4(a.x + b, a.y + b, a.z + b, a.w + b);
		public static long4 operator +(long a, in long4 b) => new long4(a + b.x, a + b.y, a + b.z, a + b.w);
		public static long4 operator -(in long4 a, in long4 b) => new long4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
		public static long4 operator -(in long4 a, long b) => new long4(a.x - b, a.y - b, a.z - b, a.w - b);
		public static long4 operator -(long a, in long4 b) => new long4(a - b.x, a - b.y, a - b.z, a - b.w);
		public static long4 operator *(in long4 a, in long4 b) => new long4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
		public static long4 operator *(in long4 a, long b) => new long4(a.x * b, a.y * b, a.z * b, a.w * b);
		public static long4 operator *(long a, in long4 b) => new long4(a * b.x, a * b.y, a * b.z, a * b.w);
		public static long4 operator /(in long4 a, in long4 b) => new long4(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
		public static long4 operator /(in long4 a, long b) => new long4(a.x / b, a.y / b, a.z / b, a.w / b);
		public static long4 operator /(long a, in long4 b) => new long4(a / b.x, a / b.y, a / b.z, a / b.w);
		public static long4 operator %(in long4 a, in long4 b) => new long4(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
		public static long4 operator %(in long4 a, long b) => new long4(a.x % b, a.y % b, a.z % b, a.w % b);
		public static long4 operator %(long a, in long4 b) => new long4(a % b.x, a % b.y, a % b.z, a % b.w);
		public static long4 operator -(in long4 a) => new long4(-a.x, -a.y, -a.z, -a.w);
		public static long4 operator &(in long4 a, in long4 b) => new long4(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
		public static long4 operator |(in long4 a, in long4 b) => new long4(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
		public static long4 operator ^(in long4 a, in long4 b) => new long4(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
		public static long4 operator ~(in long4 a) => new long4(~a.x, ~a.y, ~a.z, ~a.w);
		public static long4 operator <<(in long4 a, int b) => new long4(a.x << b, a.y << b, a.z << b, a.w << b);
		public static long4 operator >>(in long4 a, int b) => new long4(a.x >> b, a.y >> b, a.z >> b, a.w >> b);

		public static bool4 operator <(in long4 a, in long4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in long4 a, long b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in long4 a, in long4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in long4 a, long b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in long4 a, in long4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in long4 a, long b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in long4 a, in long4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in long4 a, long b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in long4 a, in long4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in long4 a, in long4 b) => !(a == b);

		public static implicit operator long4(in long2 v) => new long4(v.x, v.y, default, default);
		public static implicit operator long4(in long3 v) => new long4(v.x, v.y, v.z, default);
		public static implicit operator long4(in byte4 v) => new long4(v.x, v.y, v.z, v.w);
		public static implicit operator long4(in sbyte4 v) => new long4(v.x, v.y, v.z, v.w);
		public static implicit operator long4(in short4 v) => new long4(v.x, v.y, v.z, v.w);
		public static implicit operator long4(in ushort4 v) => new long4(v.x, v.y, v.z, v.w);
		public static implicit operator long4(in int4 v) => new long4(v.x, v.y, v.z, v.w);
		public static implicit operator long4(in uint4 v) => new long4(v.x, v.y, v.z, v.w);
		public static explicit operator long4(in ulong4 v) => new long4((long)v.x, (long)v.y, (long)v.z, (long)v.w);
		public static explicit operator long4(in float4 v) => new long4((long)v.x, (long)v.y, (long)v.z, (long)v.w);
		public static explicit operator long4(in double4 v) => new long4((long)v.x, (long)v.y, (long)v.z, (long)v.w);

		public bool Equals(long4 other) => this == other;

		public override bool Equals(object obj) => obj is long4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
