// Replacement for Elements.Core: uint4, a vector of four uint values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four uint components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct uint4 : IEquatable<uint4>
	{
		public readonly uint x;
		public readonly uint y;
		public readonly uint z;
		public readonly uint w;

		public static readonly uint4 Zero = new uint4(0);
		public static readonly uint4 One = new uint4(1);
		public static readonly uint4 MinValue = new uint4(uint.MinValue);
		public static readonly uint4 MaxValue = new uint4(uint.MaxValue);

		public uint4(uint x, uint y, uint z, uint w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public uint4(uint value)
			: this(value, value, value, value)
		{
		}

		public uint4(in uint2 xy, uint z = default, uint w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public uint4(in uint3 xyz, uint w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public uint4(in uint2 xy, in uint2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public uint this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			3 => w,
			_ => default
		};

		public uint2 xy => new uint2(x, y);
		public uint2 yx => new uint2(y, x);
		public uint2 xz => new uint2(x, z);
		public uint3 xyz => new uint3(x, y, z);
		public uint3 xzy => new uint3(x, z, y);
		public uint3 yxz => new uint3(y, x, z);
		public uint3 zyx => new uint3(z, y, x);
		public uint3 zxy => new uint3(z, x, y);
		public uint3 x_z => new uint3(x, default, z);
		public uint3 xy_ => new uint3(x, y, default);
		public uint3 x_y => new uint3(x, default, y);
		public uint3 _xy => new uint3(default, x, y);
		public uint2 x_ => new uint2(x, default);
		public uint2 _y => new uint2(default, y);

		public static uint4 operator +(in uint4 a, in uint4 b) => new uint4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
		public static uint4 operator +(in uint4 a, uint b) => new uint4(a.x + b, a.y + b, a.z + b, a.w + b);
		public static uint4 operator +(uint a, in uint4 b) => new uint4(a + b.x, a + b.y, a + b.z, a + b.w);
		public static uint4 operator -(in uint4 a, in uint4 b) => new uint4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
		public static uint4 operator -(in uint4 a, uint b) => new uint4(a.x - b, a.y - b, a.z - b, a.w - b);
		public static uint4 operator -(uint a, in uint4 b) => new uint4(a - b.x, a - b.y, a - b.z, a - b.w);
		public static uint4 operator *(in uint4 a, in uint4 b) => new uint4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
		public static uint4 operator *(in uint4 a, uint b) => new uint4(a.x * b, a.y * b, a.z * b, a.w * b);
		public static uint4 operator *(uint a, in uint4 b) => new uint4(a * b.x, a * b.y, a * b.z, a * b.w);
		public static uint4 operator /(in uint4 a, in uint4 b) => new uint4(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
		public static uint4 operator /(in uint4 a, uint b) => new uint4(a.x / b, a.y / b, a.z / b, a.w / b);
		public static uint4 operator /(uint a, in uint4 b) => new uint4(a / b.x, a / b.y, a / b.z, a / b.w);
		public static uint4 operator %(in uint4 a, in uint4 b) => new uint4(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
		public static uint4 operator %(in uint4 a, uint b) => new uint4(a.x % b, a.y % b, a.z % b, a.w % b);
		public static uint4 operator %(uint a, in uint4 b) => new uint4(a % b.x, a % b.y, a % b.z, a % b.w);
		public static uint4 operator &(in uint4 a, in uint4 b) => new uint4(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
		public static uint4 operator |(in uint4 a, in uint4 b) => new uint4(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
		public static uint4 operator ^(in uint4 a, in uint4 b) => new uint4(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
		public static uint4 operator ~(in uint4 a) => new uint4(~a.x, ~a.y, ~a.z, ~a.w);
		public static uint4 operator <<(in uint4 a, int b) => new uint4(a.x << b, a.y << b, a.z << b, a.w << b);
		public static uint4 operator >>(in uint4 a, int b) => new uint4(a.x >> b, a.y >> b, a.z >> b, a.w >> b);

		public static bool4 operator <(in uint4 a, in uint4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in uint4 a, uint b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in uint4 a, in uint4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in uint4 a, uint b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in uint4 a, in uint4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in uint4 a, uint b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in uint4 a, in uint4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in uint4 a, uint b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in uint4 a, in uint4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in uint4 a, in uint4 b) => !(a == b);

		public static implicit operator uint4(in uint2 v) => new uint4(v.x, v.y, default, default);
		public static implicit operator uint4(in uint3 v) => new uint4(v.x, v.y, v.z, default);
		public static implicit operator uint4(in byte4 v) => new uint4(v.x, v.y, v.z, v.w);
		public static explicit operator uint4(in sbyte4 v) => new uint4((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
		public static explicit operator uint4(in short4 v) => new uint4((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
		public static implicit operator uint4(in ushort4 v) => new uint4(v.x, v.y, v.z, v.w);
		public static explicit operator uint4(in int4 v) => new uint4((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
		public static explicit operator uint4(in long4 v) => new uint4((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
		public static explicit operator uint4(in ulong4 v) => new uint4((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
		public static explicit operator uint4(in float4 v) => new uint4((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);
		public static explicit operator uint4(in double4 v) => new uint4((uint)v.x, (uint)v.y, (uint)v.z, (uint)v.w);

		public bool Equals(uint4 other) => this == other;

		public override bool Equals(object obj) => obj is uint4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
