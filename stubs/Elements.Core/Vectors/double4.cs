// Replacement for Elements.Core: double4, a vector of four double values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A vector of four double components (x, y, z, w). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct double4 : IEquatable<double4>
	{
		public readonly double x;
		public readonly double y;
		public readonly double z;
		public readonly double w;

		public static readonly double4 Zero = new double4(0);
		public static readonly double4 One = new double4(1);
		public static readonly double4 MinValue = new double4(double.MinValue);
		public static readonly double4 MaxValue = new double4(double.MaxValue);
		public static readonly double4 PositiveInfinity = new double4(double.PositiveInfinity);
		public static readonly double4 NegativeInfinity = new double4(double.NegativeInfinity);
		public static readonly double4 NaN = new double4(double.NaN);

		public double4(double x, double y, double z, double w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Every component set to the same value.</summary>
		public double4(double value)
			: this(value, value, value, value)
		{
		}

		public double4(in double2 xy, double z = default, double w = default)
			: this(xy.x, xy.y, z, w)
		{
		}

		public double4(in double3 xyz, double w = default)
			: this(xyz.x, xyz.y, xyz.z, w)
		{
		}

		public double4(in double2 xy, in double2 zw)
			: this(xy.x, xy.y, zw.x, zw.y)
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
			3 => w,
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

		public double SqrMagnitude => x * x + y * y + z * z + w * w;
		public double Magnitude => Math.Sqrt(SqrMagnitude);

		/// <summary>The same direction with length 1; the zero vector stays zero.</summary>
		public double4 Normalized
		{
			get
			{
				double magnitude = Magnitude;
				return magnitude > 0 ? this / magnitude : Zero;
			}
		}

		public double4 SetX(double value) => new double4(value, y, z, w);
		public double4 SetY(double value) => new double4(x, value, z, w);

		/// <summary>A copy with the component at the index (0 is x) replaced.</summary>
		public double4 SetComponent(double value, int index) => new double4(index == 0 ? value : x, index == 1 ? value : y, index == 2 ? value : z, index == 3 ? value : w);

		/// <summary>C# source that makes this value, e.g. new float3(1f, 2f, 3f).</summary>
		public string ToStringConstructor() => $"new double4({x.ToString("R", CultureInfo.InvariantCulture)}d, {y.ToString("R", CultureInfo.InvariantCulture)}d, {z.ToString("R", CultureInfo.InvariantCulture)}d, {w.ToString("R", CultureInfo.InvariantCulture)}d)";

		public bool IsNaN => double.IsNaN(x) || double.IsNaN(y) || double.IsNaN(z) || double.IsNaN(w);
		public bool IsInfinity => double.IsInfinity(x) || double.IsInfinity(y) || double.IsInfinity(z) || double.IsInfinity(w);

		public static double4 operator +(in double4 a, in double4 b) => new double4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
		public static double4 operator +(in double4 a, double b) => new double4(a.x + b, a.y + b, a.z + b, a.w + b);
		public static double4 operator +(double a, in double4 b) => new double4(a + b.x, a + b.y, a + b.z, a + b.w);
		public static double4 operator -(in double4 a, in double4 b) => new double4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
		public static double4 operator -(in double4 a, double b) => new double4(a.x - b, a.y - b, a.z - b, a.w - b);
		public static double4 operator -(double a, in double4 b) => new double4(a - b.x, a - b.y, a - b.z, a - b.w);
		public static double4 operator *(in double4 a, in double4 b) => new double4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w);
		public static double4 operator *(in double4 a, double b) => new double4(a.x * b, a.y * b, a.z * b, a.w * b);
		public static double4 operator *(double a, in double4 b) => new double4(a * b.x, a * b.y, a * b.z, a * b.w);
		public static double4 operator /(in double4 a, in double4 b) => new double4(a.x / b.x, a.y / b.y, a.z / b.z, a.w / b.w);
		public static double4 operator /(in double4 a, double b) => new double4(a.x / b, a.y / b, a.z / b, a.w / b);
		public static double4 operator /(double a, in double4 b) => new double4(a / b.x, a / b.y, a / b.z, a / b.w);
		public static double4 operator %(in double4 a, in double4 b) => new double4(a.x % b.x, a.y % b.y, a.z % b.z, a.w % b.w);
		public static double4 operator %(in double4 a, double b) => new double4(a.x % b, a.y % b, a.z % b, a.w % b);
		public static double4 operator %(double a, in double4 b) => new double4(a % b.x, a % b.y, a % b.z, a % b.w);
		public static double4 operator -(in double4 a) => new double4(-a.x, -a.y, -a.z, -a.w);

		public static bool4 operator <(in double4 a, in double4 b) => new bool4(a.x < b.x, a.y < b.y, a.z < b.z, a.w < b.w);
		public static bool4 operator <(in double4 a, double b) => new bool4(a.x < b, a.y < b, a.z < b, a.w < b);
		public static bool4 operator >(in double4 a, in double4 b) => new bool4(a.x > b.x, a.y > b.y, a.z > b.z, a.w > b.w);
		public static bool4 operator >(in double4 a, double b) => new bool4(a.x > b, a.y > b, a.z > b, a.w > b);
		public static bool4 operator <=(in double4 a, in double4 b) => new bool4(a.x <= b.x, a.y <= b.y, a.z <= b.z, a.w <= b.w);
		public static bool4 operator <=(in double4 a, double b) => new bool4(a.x <= b, a.y <= b, a.z <= b, a.w <= b);
		public static bool4 operator >=(in double4 a, in double4 b) => new bool4(a.x >= b.x, a.y >= b.y, a.z >= b.z, a.w >= b.w);
		public static bool4 operator >=(in double4 a, double b) => new bool4(a.x >= b, a.y >= b, a.z >= b, a.w >= b);

		public static bool operator ==(in double4 a, in double4 b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in double4 a, in double4 b) => !(a == b);

		public static implicit operator double4(in double2 v) => new double4(v.x, v.y, default, default);
		public static implicit operator double4(in double3 v) => new double4(v.x, v.y, v.z, default);
		public static implicit operator double4(in byte4 v) => new double4(v.x, v.y, v.z, v.w);
		public static implicit operator double4(in sbyte4 v) => new double4(v.x, v.y, v.z, v.w);
		public static implicit operator double4(in short4 v) => new double4(v.x, v.y, v.z, v.w);
		public static implicit operator double4(in ushort4 v) => new double4(v.x, v.y, v.z, v.w);
		public static implicit operator double4(in int4 v) => new double4(v.x, v.y, v.z, v.w);
		public static implicit operator double4(in uint4 v) => new double4(v.x, v.y, v.z, v.w);
		public static implicit operator double4(in long4 v) => new double4(v.x, v.y, v.z, v.w);
		public static implicit operator double4(in ulong4 v) => new double4(v.x, v.y, v.z, v.w);
		public static implicit operator double4(in float4 v) => new double4(v.x, v.y, v.z, v.w);

		public bool Equals(double4 other) => this == other;

		public override bool Equals(object obj) => obj is double4 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
