// Replacement for Elements.Core: ushort3, a vector of three ushort values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three ushort components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct ushort3 : IEquatable<ushort3>
	{
		public readonly ushort x;
		public readonly ushort y;
		public readonly ushort z;

		public static readonly ushort3 Zero = new ushort3(0);
		public static readonly ushort3 One = new ushort3(1);
		public static readonly ushort3 MinValue = new ushort3(ushort.MinValue);
		public static readonly ushort3 MaxValue = new ushort3(ushort.MaxValue);

		public ushort3(ushort x, ushort y, ushort z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public ushort3(ushort value)
			: this(value, value, value)
		{
		}

		public ushort3(in ushort2 xy, ushort z = default)
			: this(xy.x, xy.y, z)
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

		public static ushort3 operator +(in ushort3 a, in ushort3 b) => new ushort3((ushort)(a.x + b.x), (ushort)(a.y + b.y), (ushort)(a.z + b.z));
		public static ushort3 operator +(in ushort3 a, ushort b) => new ushort3((ushort)(a.x + b), (ushort)(a.y + b), (ushort)(a.z + b));
		public static ushort3 operator +(ushort a, in ushort3 b) => new ushort3((ushort)(a + b.x), (ushort)(a + b.y), (ushort)(a + b.z));
		public static ushort3 operator -(in ushort3 a, in ushort3 b) => new ushort3((ushort)(a.x - b.x), (ushort)(a.y - b.y), (ushort)(a.z - b.z));
		public static ushort3 operator -(in ushort3 a, ushort b) => new ushort3((ushort)(a.x - b), (ushort)(a.y - b), (ushort)(a.z - b));
		public static ushort3 operator -(ushort a, in ushort3 b) => new ushort3((ushort)(a - b.x), (ushort)(a - b.y), (ushort)(a - b.z));
		public static ushort3 operator *(in ushort3 a, in ushort3 b) => new ushort3((ushort)(a.x * b.x), (ushort)(a.y * b.y), (ushort)(a.z * b.z));
		public static ushort3 operator *(in ushort3 a, ushort b) => new ushort3((ushort)(a.x * b), (ushort)(a.y * b), (ushort)(a.z * b));
		public static ushort3 operator *(ushort a, in ushort3 b) => new ushort3((ushort)(a * b.x), (ushort)(a * b.y), (ushort)(a * b.z));
		public static ushort3 operator /(in ushort3 a, in ushort3 b) => new ushort3((ushort)(a.x / b.x), (ushort)(a.y / b.y), (ushort)(a.z / b.z));
		public static ushort3 operator /(in ushort3 a, ushort b) => new ushort3((ushort)(a.x / b), (ushort)(a.y / b), (ushort)(a.z / b));
		public static ushort3 operator /(ushort a, in ushort3 b) => new ushort3((ushort)(a / b.x), (ushort)(a / b.y), (ushort)(a / b.z));
		public static ushort3 operator %(in ushort3 a, in ushort3 b) => new ushort3((ushort)(a.x % b.x), (ushort)(a.y % b.y), (ushort)(a.z % b.z));
		public static ushort3 operator %(in ushort3 a, ushort b) => new ushort3((ushort)(a.x % b), (ushort)(a.y % b), (ushort)(a.z % b));
		public static ushort3 operator %(ushort a, in ushort3 b) => new ushort3((ushort)(a % b.x), (ushort)(a % b.y), (ushort)(a % b.z));
		public static ushort3 operator &(in ushort3 a, in ushort3 b) => new ushort3((ushort)(a.x & b.x), (ushort)(a.y & b.y), (ushort)(a.z & b.z));
		public static ushort3 operator |(in ushort3 a, in ushort3 b) => new ushort3((ushort)(a.x | b.x), (ushort)(a.y | b.y), (ushort)(a.z | b.z));
		public static ushort3 operator ^(in ushort3 a, in ushort3 b) => new ushort3((ushort)(a.x ^ b.x), (ushort)(a.y ^ b.y), (ushort)(a.z ^ b.z));
		public static ushort3 operator ~(in ushort3 a) => new ushort3((ushort)(~a.x), (ushort)(~a.y), (ushort)(~a.z));
		public static ushort3 operator <<(in ushort3 a, int b) => new ushort3((ushort)(a.x << b), (ushort)(a.y << b), (ushort)(a.z << b));
		public static ushort3 operator >>(in ushort3 a, int b) => new ushort3((ushort)(a.x >> b), (ushort)(a.y >> b), (ushort)(a.z >> b));

		public static bool3 operator <(in ushort3 a, in ushort3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in ushort3 a, ushort b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in ushort3 a, in ushort3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in ushort3 a, ushort b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in ushort3 a, in ushort3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in ushort3 a, ushort b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in ushort3 a, in ushort3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in ushort3 a, ushort b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in ushort3 a, in ushort3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in ushort3 a, in ushort3 b) => !(a == b);

		public static implicit operator ushort3(in ushort2 v) => new ushort3(v.x, v.y, default);
		public static explicit operator ushort3(in ushort4 v) => new ushort3(v.x, v.y, v.z);
		public static implicit operator ushort3(in byte3 v) => new ushort3(v.x, v.y, v.z);
		public static explicit operator ushort3(in sbyte3 v) => new ushort3((ushort)v.x, (ushort)v.y, (ushort)v.z);
		public static explicit operator ushort3(in short3 v) => new ushort3((ushort)v.x, (ushort)v.y, (ushort)v.z);
		public static explicit operator ushort3(in int3 v) => new ushort3((ushort)v.x, (ushort)v.y, (ushort)v.z);
		public static explicit operator ushort3(in uint3 v) => new ushort3((ushort)v.x, (ushort)v.y, (ushort)v.z);
		public static explicit operator ushort3(in long3 v) => new ushort3((ushort)v.x, (ushort)v.y, (ushort)v.z);
		public static explicit operator ushort3(in ulong3 v) => new ushort3((ushort)v.x, (ushort)v.y, (ushort)v.z);
		public static explicit operator ushort3(in float3 v) => new ushort3((ushort)v.x, (ushort)v.y, (ushort)v.z);
		public static explicit operator ushort3(in double3 v) => new ushort3((ushort)v.x, (ushort)v.y, (ushort)v.z);

		public bool Equals(ushort3 other) => this == other;

		public override bool Equals(object obj) => obj is ushort3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
