// Replacement for Elements.Core: ulong4, a vector of four ulong values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four ulong components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct ulong4 : IEquatable<ulong4>
	{
		public readonly ulong x;
		public readonly ulong y;
		public readonly ulong z;
		public readonly ulong w;

		public static readonly ulong4 Zero = new ulong4(0);
		public static readonly ulong4 One = new ulong4(1);
		public static readonly ulong4 MinValue = new ulong4(ulong.MinValue);
		public static readonly ulong4 MaxValue = new ulong4(ulong.MaxValue);

		public ulong4(ulong x, ulong y, ulong z, ulong w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public ulong4(ulong value)
			: this(value, value, value, value)
		{
		}

		public ulong4(in ulong2 xy, ulong z = default, ulong w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public ulong4(in ulong3 xyz, ulong w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public ulong4(in ulong2 xy, in ulong2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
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
			2 => z,
			3 => w,
			_ => default
		};

		public ulong2 xy => new ulong2(x, y);
		public ulong2 yx => new ulong2(y, x);
		public ulong2 xz => new ulong2(x, z);
		public ulong3 xyz => new ulong3(x, y, z);
		public ulong3 xzy => new ulong3(x, z, y);
		public ulong3 yxz => new ulong3(y, x, z);
		public ulong3 zyx => new ulong3(z, y, x);
		public ulong3 zxy => new ulong3(z, x, y);
		public ulong3 x_z => new ulong3(x, default, z);
		public ulong3 xy_ => new ulong3(x, y, default);
		public ulong3 x_y => new ulong3(x, default, y);
		public ulong3 _xy => new ulong3(default, x, y);
		public ulong2 x_ => new ulong2(x, default);
		public ulong2 _y => new ulong2(default, y);

		public static ulong4 operator +(in ulong4 a, in ulong4 b) => new ulong4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
		public static ulong4 operator +(in ulong4 a, ulong b) => new ulong4(a.x + b, a.y + b, a.z + b, a.w + b);
		public static ulong4 operator +(ulong a, in ulong4 b) => new ulong4(a + b.x, a + b.y, a + b.z, a + b.w);
		public static ulong4 operator -(in ulong4 a, in ulong4 b) => new ulong4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
		public static ulong4 operator -(in ulong4 a, ulong b) => new ulong4(a.x - b, a.y - b, a.z - b, a.w - b);
		public static ulong4 operator -(ulong a, in ulong4 b) => new ulong4(a - b.x, a - b.y, a - b.z, a - b.w);
		public static ulong4 operator *(in ulong4 a, in ulong4 b) => new ulong4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
		public static ulong4 operator *(in ulong4 a, ulong b) => new ulong4(a.x * b, a.y * b, a.z * b, a.w * b);
		public static ulong4 operator *(ulong a, in ulong4 b) => new ulong4(a * b.x, a * b.y, a * b.z, a * b.w);
		public static ulong4 operator /(in ulong4 a, in ulong4 b) => new ulong4(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
		public static ulong4 operator /(in ulong4 a, ulong b) => new ulong4(a.x / b, a.y / b, a.z / b, a.w / b);
		public static ulong4 operator /(ulong a, in ulong4 b) => new ulong4(a / b.x, a / b.y, a / b.z, a / b.w);
		public static ulong4 operator %(in ulong4 a, in ulong4 b) => new ulong4(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
		public static ulong4 operator %(in ulong4 a, ulong b) => new ulong4(a.x % b, a.y % b, a.z % b, a.w % b);
		public static ulong4 operator %(ulong a, in ulong4 b) => new ulong4(a % b.x, a % b.y, a % b.z, a % b.w);
		public static ulong4 operator &(in ulong4 a, in ulong4 b) => new ulong4(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
		public static ulong4 operator |(in ulong4 a, in ulong4 b) => new ulong4(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
		public static ulong4 operator ^(in ulong4 a, in ulong4 b) => new ulong4(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
		public static ulong4 operator ~(in ulong4 a) => new ulong4(~a.x, ~a.y, ~a.z, ~a.w);
		public static ulong4 operator <<(in ulong4 a, int b) => new ulong4(a.x << b, a.y << b, a.z << b, a.w << b);
		public static ulong4 operator >>(in ulong4 a, int b) => new ulong4(a.x >> b, a.y >> b, a.z >> b, a.w >> b);

		public static bool4 operator <(in ulong4 a, in ulong4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in ulong4 a, ulong b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in ulong4 a, in ulong4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in ulong4 a, ulong b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in ulong4 a, in ulong4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in ulong4 a, ulong b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in ulong4 a, in ulong4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in ulong4 a, ulong b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in ulong4 a, in ulong4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in ulong4 a, in ulong4 b) => !(a == b);

		public static implicit operator ulong4(in ulong2 v) => new ulong4(v.x, v.y, default, default);
		public static implicit operator ulong4(in ulong3 v) => new ulong4(v.x, v.y, v.z, default);
		public static implicit operator ulong4(in byte4 v) => new ulong4(v.x, v.y, v.z, v.w);
		public static explicit operator ulong4(in sbyte4 v) => new ulong4((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
		public static explicit operator ulong4(in short4 v) => new ulong4((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
		public static implicit operator ulong4(in ushort4 v) => new ulong4(v.x, v.y, v.z, v.w);
		public static explicit operator ulong4(in int4 v) => new ulong4((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
		public static implicit operator ulong4(in uint4 v) => new ulong4(v.x, v.y, v.z, v.w);
		public static explicit operator ulong4(in long4 v) => new ulong4((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
		public static explicit operator ulong4(in float4 v) => new ulong4((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);
		public static explicit operator ulong4(in double4 v) => new ulong4((ulong)v.x, (ulong)v.y, (ulong)v.z, (ulong)v.w);

		public bool Equals(ulong4 other) => this == other;

		public override bool Equals(object obj) => obj is ulong4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
