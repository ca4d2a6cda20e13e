// Replacement for Elements.Core: bool3, a vector of three bool values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three bool components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct bool3 : IEquatable<bool3>
	{
		public readonly bool x;
		public readonly bool y;
		public readonly bool z;

		public static readonly bool3 True = new bool3(true);
		public static readonly bool3 False = new bool3(false);

		public bool3(bool x, bool y, bool z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public bool3(bool value)
			: this(value, value, value)
		{
		}

		public bool3(in bool2 xy, bool z = default)
			: this(xy.x, xy.y, z)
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
		public static bool3 operator &(in bool3 a, in bool3 b) => new bool3(a.x & b.x, a.y & b.y, a.z & b.z);
		public static bool3 operator |(in bool3 a, in bool3 b) => new bool3(a.x | b.x, a.y | b.y, a.z | b.z);
		public static bool3 operator ^(in bool3 a, in bool3 b) => new bool3(a.x ^ b.x, a.y ^ b.y, a.z ^ b.z);
		public static bool3 operator !(in bool3 a) => new bool3(!a.x, !a.y, !a.z);

		public bool Any() => x || y || z;
		public bool All() => x && y && z;

		public static bool operator ==(in bool3 a, in bool3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in bool3 a, in bool3 b) => !(a == b);

		public static implicit operator bool3(in bool2 v) => new bool3(v.x, v.y, default);
		public static explicit operator bool3(in bool4 v) => new bool3(v.x, v.y, v.z);

		public bool Equals(bool3 other) => this == other;

		public override bool Equals(object obj) => obj is bool3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
