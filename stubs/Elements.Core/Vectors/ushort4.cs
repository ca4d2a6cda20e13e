// Replacement for Elements.Core: ushort4, a vector of four ushort values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four ushort components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct ushort4 : IEquatable<ushort4>
	{
		public readonly ushort x;
		public readonly ushort y;
		public readonly ushort z;
		public readonly ushort w;

		public static readonly ushort4 Zero = new ushort4(0);
		public static readonly ushort4 One = new ushort4(1);
		public static readonly ushort4 MinValue = new ushort4(ushort.MinValue);
		public static readonly ushort4 MaxValue = new ushort4(ushort.MaxValue);

		public ushort4(ushort x, ushort y, ushort z, ushort w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public ushort4(ushort value)
			: this(value, value, value, value)
		{
		}

		public ushort4(in ushort2 xy, ushort z = default, ushort w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public ushort4(in ushort3 xyz, ushort w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public ushort4(in ushort2 xy, in ushort2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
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
			2 => z,
			3 => w,
			_ => default
		};

		public ushort2 xy => new ushort2(x, y);
		public ushort2 yx => new ushort2(y, x);
		public ushort2 xz => new ushort2(x, z);
		public ushort3 xyz => new ushort3(x, y, z);
		public ushort3 xzy => new ushort3(x, z, y);
		public ushort3 yxz => new ushort3(y, x, z);
		public ushort3 zyx => new ushort3(z, y, x);
		public ushort3 zxy => new ushort3(z, x, y);
		public ushort3 x_z => new ushort3(x, default, z);
		public ushort3 xy_ => new ushort3(x, y, default);
		public ushort3 x_y => new ushort3(x, default, y);
		public ushort3 _xy => new ushort3(default, x, y);
		public ushort2 x_ => new ushort2(x, default);
		public ushort2 _y => new ushort2(default, y);

		public static ushort4 operator +(in ushort4 a, in ushort4 b) => new ushort4((ushort)(a.x + b.x), (ushort)(a.y + b.y), (ushort)(a.z + b.z), (ushort)(a.w + b.w));
		public static ushort4 operator +(in ushort4 a, ushort b) => new ushort4((ushort)(a.x + b), (ushort)(a.y + b), (ushort)(a.z + b), (ushort)(a.w + b));
		public static ushort4 operator +(ushort a, in ushort4 b) => new ushort4((ushort)(a + b.x), (ushort)(a + b.y), (ushort)(a + b.z), (ushort)(a + b.w));
		public static ushort4 operator -(in ushort4 a, in ushort4 b) => new ushort4((ushort)(a.x - b.x), (ushort)(a.y - b.y), (ushort)(a.z - b.z), (ushort)(a.w - b.w));
		public static ushort4 operator -(in ushort4 a, ushort b) => new ushort4((ushort)(a.x - b), (ushort)(a.y - b), (ushort)(a.z - b), (ushort)(a.w - b));
		public static ushort4 operator -(ushort a, in ushort4 b) => new ushort4((ushort)(a - b.x), (ushort)(a - b.y), (ushort)(a - b.z), (ushort)(a - b.w));
		public static ushort4 operator *(in ushort4 a, in ushort4 b) => new ushort4((ushort)(a.x * b.x), (ushort)(a.y * b.y), (ushort)(a.z * b.z), (ushort)(a.w * b.w));
		public static ushort4 operator *(in ushort4 a, ushort b) => new ushort4((ushort)(a.x * b), (ushort)(a.y * b), (ushort)(a.z * b), (ushort)(a.w * b));
		public static ushort4 operator *(ushort a, in ushort4 b) => new ushort4((ushort)(a * b.x), (ushort)(a * b.y), (ushort)(a * b.z), (ushort)(a * b.w));
		public static ushort4 operator /(in ushort4 a, in ushort4 b) => new ushort4((ushort)(a.x / b.x), (ushort)(a.y / b.y), (ushort)(a.z / b.z), (ushort)(a.w / b.w));
		public static ushort4 operator /(in ushort4 a, ushort b) => new ushort4((ushort)(a.x / b), (ushort)(a.y / b), (ushort)(a.z / b), (ushort)(a.w / b));
		public static ushort4 operator /(ushort a, in ushort4 b) => new ushort4((ushort)(a / b.x), (ushort)(a / b.y), (ushort)(a / b.z), (ushort)(a / b.w));
		public static ushort4 operator %(in ushort4 a, in ushort4 b) => new ushort4((ushort)(a.x % b.x), (ushort)(a.y % b.y), (ushort)(a.z % b.z), (ushort)(a.w % b.w));
		public static ushort4 operator %(in ushort4 a, ushort b) => new ushort4((ushort)(a.x % b), (ushort)(a.y % b), (ushort)(a.z % b), (ushort)(a.w % b));
		public static ushort4 operator %(ushort a, in ushort4 b) => new ushort4((ushort)(a % b.x), (ushort)(a % b.y), (ushort)(a % b.z), (ushort)(a % b.w));
		public static ushort4 operator &(in ushort4 a, in ushort4 b) => new ushort4((ushort)(a.x & b.x), (ushort)(a.y & b.y), (ushort)(a.z & b.z), (ushort)(a.w & b.w));
		public static ushort4 operator |(in ushort4 a, in ushort4 b) => new ushort4((ushort)(a.x | b.x), (ushort)(a.y | b.y), (ushort)(a.z | b.z), (ushort)(a.w | b.w));
		public static ushort4 operator ^(in ushort4 a, in ushort4 b) => new ushort4((ushort)(a.x ^ b.x), (ushort)(a.y ^ b.y), (ushort)(a.z ^ b.z), (ushort)(a.w ^ b.w));
		public static ushort4 operator ~(in ushort4 a) => new ushort4((ushort)(~a.x), (ushort)(~a.y), (ushort)(~a.z), (ushort)(~a.w));
		public static ushort4 operator <<(in ushort4 a, int b) => new ushort4((ushort)(a.x << b), (ushort)(a.y << b), (ushort)(a.z << b), (ushort)(a.w << b));
		public static ushort4 operator >>(in ushort4 a, int b) => new ushort4((ushort)(a.x >> b), (ushort)(a.y >> b), (ushort)(a.z >> b), (ushort)(a.w >> b));

		public static bool4 operator <(in ushort4 a, in ushort4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in ushort4 a, ushort b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in ushort4 a, in ushort4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in ushort4 a, ushort b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in ushort4 a, in ushort4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in ushort4 a, ushort b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in ushort4 a, in ushort4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in ushort4 a, ushort b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in ushort4 a, in ushort4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in ushort4 a, in ushort4 b) => !(a == b);

		public static implicit operator ushort4(in ushort2 v) => new ushort4(v.x, v.y, default, default);
		public static implicit operator ushort4(in ushort3 v) => new ushort4(v.x, v.y, v.z, default);
		public static implicit operator ushort4(in byte4 v) => new ushort4(v.x, v.y, v.z, v.w);
		public static explicit operator ushort4(in sbyte4 v) => new ushort4((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
		public static explicit operator ushort4(in short4 v) => new ushort4((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
		public static explicit operator ushort4(in int4 v) => new ushort4((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
		public static explicit operator ushort4(in uint4 v) => new ushort4((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
		public static explicit operator ushort4(in long4 v) => new ushort4((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
		public static explicit operator ushort4(in ulong4 v) => new ushort4((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
		public static explicit operator ushort4(in float4 v) => new ushort4((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);
		public static explicit operator ushort4(in double4 v) => new ushort4((ushort)v.x, (ushort)v.y, (ushort)v.z, (ushort)v.w);

		public bool Equals(ushort4 other) => this == other;

		public override bool Equals(object obj) => obj is ushort4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
