// Replacement for Elements.Core: bool4, a vector of four bool values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four bool components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct bool4 : IEquatable<bool4>
	{
		public readonly bool x;
		public readonly bool y;
		public readonly bool z;
		public readonly bool w;

		public static readonly bool4 True = new bool4(true);
		public static readonly bool4 False = new bool4(false);

		public bool4(bool x, bool y, bool z, bool w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public bool4(bool value)
			: this(value, value, value, value)
		{
		}

		public bool4(in bool2 xy, bool z = default, bool w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public bool4(in bool3 xyz, bool w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public bool4(in bool2 xy, in bool2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public bool this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			3 => w,
			_ => default
		};

		public bool2 xy => new bool2(x, y);
		public bool2 yx => new bool2(y, x);
		public bool2 xz => new bool2(x, z);
		public bool3 xyz => new bool3(x, y, z);
		public bool3 xzy => new bool3(x, z, y);
		public bool3 yxz => new bool3(y, x, z);
		public bool3 zyx => new bool3(z, y, x);
		public bool3 zxy => new bool3(z, x, y);
		public bool3 x_z => new bool3(x, default, z);
		public bool3 xy_ => new bool3(x, y, default);
		public bool3 x_y => new bool3(x, default, y);
		public bool3 _xy => new bool3(default, x, y);
		public bool2 x_ => new bool2(x, default);
		public bool2 _y => new bool2(default, y);
		public static bool4 operator &(in bool4 a, in bool4 b) => new bool4(a.x & b.x, a.y & b.y, a.z & b.z, a.w & b.w);
		public static bool4 operator |(in bool4 a, in bool4 b) => new bool4(a.x | b.x, a.y | b.y, a.z | b.z, a.w | b.w);
		public static bool4 operator ^(in bool4 a, in bool4 b) => new bool4(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z, a.w ^ b.w);
		public static bool4 operator !(in bool4 a) => new bool4(!a.x, !a.y, !a.z, !a.w);

		public bool Any() => x || y || z || w;
		public bool All() => x && y && z && w;

		public static bool operator ==(in bool4 a, in bool4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in bool4 a, in bool4 b) => !(a == b);

		public static implicit operator bool4(in bool2 v) => new bool4(v.x, v.y, default, default);
		public static implicit operator bool4(in bool3 v) => new bool4(v.x, v.y, v.z, default);

		public bool Equals(bool4 other) => this == other;

		public override bool Equals(object obj) => obj is bool4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
