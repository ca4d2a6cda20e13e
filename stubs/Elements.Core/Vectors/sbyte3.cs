// Replacement for Elements.Core: sbyte3, a vector of three sbyte values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three sbyte components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct sbyte3 : IEquatable<sbyte3>
	{
		/// <summary>
		/// Immutable three-component sbyte vector, built the same way as sbyte2: arithmetic is
		/// computed in int and cast back to sbyte, so -128 - 1 wraps to 127 in the default
		/// unchecked context, and a zero divisor component throws. An sbyte2 converts to it
		/// implicitly, and the sbyte2 constructor leaves z at 0 unless one is given. Wider vectors
		/// and float vectors convert only explicitly, and each component is cast on its own.
		/// Comparisons give a bool3 with one result per component; == needs all three components
		/// equal.
		/// </summary>
		public readonly sbyte x;
		public readonly sbyte y;
		public readonly sbyte z;

		public static readonly sbyte3 Zero = new sbyte3(0);
		public static readonly sbyte3 One = new sbyte3(1);
		public static readonly sbyte3 MinValue = new sbyte3(sbyte.MinValue);
		public static readonly sbyte3 MaxValue = new sbyte3(sbyte.MaxValue);

		/// <summary>The axes: x points right, y up and z forward.</summary>
		public static readonly sbyte3 Right = new sbyte3(1, 0, 0);
		public static readonly sbyte3 Left = new sbyte3(-1, 0, 0);
		public static readonly sbyte3 Up = new sbyte3(0, 1, 0);
		public static readonly sbyte3 Down = new sbyte3(0, -1, 0);
		public static readonly sbyte3 Forward = new sbyte3(0, 0, 1);
		public static readonly sbyte3 Backward = new sbyte3(0, 0, -1);

		public sbyte3(sbyte x, sbyte y, sbyte z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public sbyte3(sbyte value)
			: this(value, value, value)
		{
		}

		public sbyte3(in sbyte2 xy, sbyte z = default)
			: this(xy.x, xy.y, z)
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

		public static sbyte3 operator +(in sbyte3 a, in sbyte3 b) => new sbyte3((sbyte)(a.x + b.x), (sbyte)(a.y + b.y), (sbyte)(a.z + b.z));
		public static sbyte3 operator +(in sbyte3 a, sbyte b) => new sbyte3((sbyte)(a.x + b), (sbyte)(a.y + b), (sbyte)(a.z + b));
		public static sbyte3 operator +(sbyte a, in sbyte3 b) => new sbyte3((sbyte)(a + b.x), (sbyte)(a + b.y), (sbyte)(a + b.z));
		public static sbyte3 operator -(in sbyte3 a, in sbyte3 b) => new sbyte3((sbyte)(a.x - b.x), (sbyte)(a.y - b.y), (sbyte)(a.z - b.z));
		public static sbyte3 operator -(in sbyte3 a, sbyte b) => new sbyte3((sbyte)(a.x - b), (sbyte)(a.y - b), (sbyte)(a.z - b));
		public static sbyte3 operator -(sbyte a, in sbyte3 b) => new sbyte3((sbyte)(a - b.x), (sbyte)(a - b.y), (sbyte)(a - b.z));
		public static sbyte3 operator *(in sbyte3 a, in sbyte3 b) => new sbyte3((sbyte)(a.x * b.x), (sbyte)(a.y * b.y), (sbyte)(a.z * b.z));
		public static sbyte3 operator *(in sbyte3 a, sbyte b) => new sbyte3((sbyte)(a.x * b), (sbyte)(a.y * b), (sbyte)(a.z * b));
		public static sbyte3 operator *(sbyte a, in sbyte3 b) => new sbyte3((sbyte)(a * b.x), (sbyte)(a * b.y), (sbyte)(a * b.z));
		public static sbyte3 operator /(in sbyte3 a, in sbyte3 b) => new sbyte3((sbyte)(a.x / b.x), (sbyte)(a.y / b.y), (sbyte)(a.z / b.z));
		public static sbyte3 operator /(in sbyte3 a, sbyte b) => new sbyte3((sbyte)(a.x / b), (sbyte)(a.y / b), (sbyte)(a.z / b));
		public static sbyte3 operator /(sbyte a, in sbyte3 b) => new sbyte3((sbyte)(a / b.x), (sbyte)(a / b.y), (sbyte)(a / b.z));
		public static sbyte3 operator %(in sbyte3 a, in sbyte3 b) => new sbyte3((sbyte)(a.x % b.x), (sbyte)(a.y % b.y), (sbyte)(a.z % b.z));
		public static sbyte3 operator %(in sbyte3 a, sbyte b) => new sbyte3((sbyte)(a.x % b), (sbyte)(a.y % b), (sbyte)(a.z % b));
		public static sbyte3 operator %(sbyte a, in sbyte3 b) => new sbyte3((sbyte)(a % b.x), (sbyte)(a % b.y), (sbyte)(a % b.z));
		public static sbyte3 operator -(in sbyte3 a) => new sbyte3((sbyte)(-a.x), (sbyte)(-a.y), (sbyte)(-a.z));
		public static sbyte3 operator &(in sbyte3 a, in sbyte3 b) => new sbyte3((sbyte)(a.x & b.x), (sbyte)(a.y & b.y), (sbyte)(a.z & b.z));
		public static sbyte3 operator |(in sbyte3 a, in sbyte3 b) => new sbyte3((sbyte)(a.x | b.x), (sbyte)(a.y | b.y), (sbyte)(a.z | b.z));
		public static sbyte3 operator ^(in sbyte3 a, in sbyte3 b) => new sbyte3((sbyte)(a.x ^ b.x), (sbyte)(a.y ^ b.y), (sbyte)(a.z ^ b.z));
		public static sbyte3 operator ~(in sbyte3 a) => new sbyte3((sbyte)(~a.x), (sbyte)(~a.y), (sbyte)(~a.z));
		public static sbyte3 operator <<(in sbyte3 a, int b) => new sbyte3((sbyte)(a.x << b), (sbyte)(a.y << b), (sbyte)(a.z << b));
		public static sbyte3 operator >>(in sbyte3 a, int b) => new sbyte3((sbyte)(a.x >> b), (sbyte)(a.y >> b), (sbyte)(a.z >> b));

		public static bool3 operator <(in sbyte3 a, in sbyte3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in sbyte3 a, sbyte b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in sbyte3 a, in sbyte3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in sbyte3 a, sbyte b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in sbyte3 a, in sbyte3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in sbyte3 a, sbyte b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in sbyte3 a, in sbyte3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in sbyte3 a, sbyte b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in sbyte3 a, in sbyte3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in sbyte3 a, in sbyte3 b) => !(a == b);

		public static implicit operator sbyte3(in sbyte2 v) => new sbyte3(v.x, v.y, default);
		public static explicit operator sbyte3(in sbyte4 v) => new sbyte3(v.x, v.y, v.z);
		public static explicit operator sbyte3(in byte3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
		public static explicit operator sbyte3(in short3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
		public static explicit operator sbyte3(in ushort3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
		public static explicit operator sbyte3(in int3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
		public static explicit operator sbyte3(in uint3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
		public static explicit operator sbyte3(in long3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
		public static explicit operator sbyte3(in ulong3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
		public static explicit operator sbyte3(in float3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);
		public static explicit operator sbyte3(in double3 v) => new sbyte3((sbyte)v.x, (sbyte)v.y, (sbyte)v.z);

		public bool Equals(sbyte3 other) => this == other;

		public override bool Equals(object obj) => obj is sbyte3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
