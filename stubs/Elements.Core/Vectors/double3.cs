// Replacement for Elements.Core: double3, a vector of three double values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three double components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct double3 : IEquatable<double3>
	{
		public readonly double x;
		public readonly double y;
		public readonly double z;

		public static readonly double3 Zero = new double3(0);
		public static readonly double3 One = new double3(1);
		public static readonly double3 MinValue = new double3(double.MinValue);
		public static readonly double3 MaxValue = new double3(double.MaxValue);
		public static readonly double3 PositiveInfinity = new double3(double.PositiveInfinity);
		public static readonly double3 NegativeInfinity = new double3(double.NegativeInfinity);
		public static readonly double3 NaN = new double3(double.NaN);

		/// <summary>The axes: x points right, y up and z forward.</summary>
		public static readonly double3 Right = new double3(1, 0, 0);
		public static readonly double3 Left = new double3(-1, 0, 0);
		public static readonly double3 Up = new double3(0, 1, 0);
		public static readonly double3 Down = new double3(0, -1, 0);
		public static readonly double3 Forward = new double3(0, 0, 1);
		public static readonly double3 Backward = new double3(0, 0, -1);

		public double3(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public double3(double value)
			: this(value, value, value)
		{
		}

		public double3(in double2 xy, double z = default)
			: this(xy.x, xy.y, z)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public double this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			_ => default
		};

		public double2 xy => new double2(x, y);
		public double2 yx => new double2(y, x);
		public double2 xz => new double2(x, z);
		public double3 xyz => new double3(x, y, z);
		public double3 xzy => new double3(x, z, y);
		public double3 yxz => new double3(y, x, z);
		public double3 zyx => new double3(z, y, x);
		public double3 zxy => new double3(z, x, y);
		public double3 x_z => new double3(x, default, z);
		public double3 xy_ => new double3(x, y, default);
		public double3 x_y => new double3(x, default, y);
		public double3 _xy => new double3(default, x, y);
		public double2 x_ => new double2(x, default);
		public double2 _y => new double2(default, y);

		public double SqrMagnitude => x * x + y * y + z * z;
		public double Magnitude => Math.Sqrt(SqrMagnitude);

		/// <summary>The same direction with length 1; the zero vector stays zero.</summary>
		public double3 Normalized
		{
			get
			{
				double magnitude = Magnitude;
				return magnitude > 0 ? this / magnitude : Zero;
			}
		}

		public double3 SetX(double value) => new double3(value, y, z);
		public double3 SetY(double value) => new double3(x, value, z);

		/// <summary>A copy with the component at the index (0 is x) replaced.</summary>
		public double3 SetComponent(double value, int index) => new double3(index == 0 ? value : x, index == 1 ? value : y, index == 2 ? value : z);

		/// <summary>C# source that makes this value, e.g. new float3(1f, 2f, 3f).</summary>
		public string ToStringConstructor() => $"new double3({x.ToString("R", CultureInfo.InvariantCulture)}d, {y.ToString("R", CultureInfo.InvariantCulture)}d, {z.ToString("R", CultureInfo.InvariantCulture)}d)";

		public bool IsNaN => double.IsNaN(x) || double.IsNaN(y) || double.IsNaN(z);
		public bool IsInfinity => double.IsInfinity(x) || double.IsInfinity(y) || double.IsInfinity(z);

		public static double3 operator +(in double3 a, in double3 b) => new double3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static double3 operator +(in double3 a, double b) => new double3(a.x + b, a.y + b, a.z + b);
		public static double3 operator +(double a, in double3 b) => new double3(a + b.x, a + b.y, a + b.z);
		public static double3 operator -(in double3 a, in double3 b) => new double3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static double3 operator -(in double3 a, double b) => new double3(a.x - b, a.y - b, a.z - b);
		public static double3 operator -(double a, in double3 b) => new double3(a - b.x, a - b.y, a - b.z);
		public static double3 operator *(in double3 a, in double3 b) => new double3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static double3 operator *(in double3 a, double b) => new double3(a.x * b, a.y * b, a.z * b);
		public static double3 operator *(double a, in double3 b) => new double3(a * b.x, a * b.y, a * b.z);
		public static double3 operator /(in double3 a, in double3 b) => new double3(a.x / b.x, a.y / b.y, a.z / b.z);
		public static double3 operator /(in double3 a, double b) => new double3(a.x / b, a.y / b, a.z / b);
		public static double3 operator /(double a, in double3 b) => new double3(a / b.x, a / b.y, a / b.z);
		public static double3 operator %(in double3 a, in double3 b) => new double3(a.x % b.x, a.y % b.y, a.z % b.z);
		public static double3 operator %(in double3 a, double b) => new double3(a.x % b, a.y % b, a.z % b);
		public static double3 operator %(double a, in double3 b) => new double3(a % b.x, a % b.y, a % b.z);
		public static double3 operator -(in double3 a) => new double3(-a.x, -a.y, -a.z);

		public static bool3 operator <(in double3 a, in double3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in double3 a, double b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in double3 a, in double3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in double3 a, double b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in double3 a, in double3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in double3 a, double b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in double3 a, in double3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in double3 a, double b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in double3 a, in double3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in double3 a, in double3 b) => !(a == b);

		public static implicit operator double3(in double2 v) => new double3(v.x, v.y, default);
		public static explicit operator double3(in double4 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in byte3 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in sbyte3 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in short3 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in ushort3 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in int3 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in uint3 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in long3 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in ulong3 v) => new double3(v.x, v.y, v.z);
		public static implicit operator double3(in float3 v) => new double3(v.x, v.y, v.z);

		public bool Equals(double3 other) => this == other;

		public override bool Equals(object obj) => obj is double3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
