// Replacement for Elements.Core: float3, a vector of three float values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A vector of three float components (x, y, z). Values are immutable; operators work component by component.
	/// </summary>
	public readonly partial struct float3 : IEquatable<float3>
	{
		/// <summary>
		/// Holds three immutable floats and returns every result as a new value. Arithmetic
		/// operators work per component, comparisons give a bool3 mask, and == folds all three
		/// components into one bool, which Equals(object) also uses. Swizzles reorder components,
		/// drop them to make a float2, or pad with zero. A float2 widens implicitly with z set to
		/// zero, while float4 and double3 convert only explicitly. Normalized divides by Magnitude
		/// and falls back to Zero when the length is not above zero, so (0, 3, 4) becomes (0, 0.6,
		/// 0.8). The axis constants are unit vectors with Left, Down and Backward the negatives of
		/// Right, Up and Forward.
		/// </summary>
		public readonly float x;
		public readonly float y;
		public readonly float z;

		public static readonly float3 Zero = new float3(0);
		public static readonly float3 One = new float3(1);
		public static readonly float3 MinValue = new float3(float.MinValue);
		public static readonly float3 MaxValue = new float3(float.MaxValue);
		public static readonly float3 PositiveInfinity = new float3(float.PositiveInfinity);
		public static readonly float3 NegativeInfinity = new float3(float.NegativeInfinity);
		public static readonly float3 NaN = new float3(float.NaN);

		/// <summary>The axes: x points right, y up and z forward.</summary>
		public static readonly float3 Right = new float3(1, 0, 0);
		public static readonly float3 Left = new float3(-1, 0, 0);
		public static readonly float3 Up = new float3(0, 1, 0);
		public static readonly float3 Down = new float3(0, -1, 0);
		public static readonly float3 Forward = new float3(0, 0, 1);
		public static readonly float3 Backward = new float3(0, 0, -1);

		public float3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Every component set to the same value.</summary>
		public float3(float value)
			: this(value, value, value)
		{
		}

		public float3(in float2 xy, float z = default)
			: this(xy.x, xy.y, z)
		{
		}

		/// <summary>
		/// Component by index: 0 is x, 1 is y and so on. Any other index gives the default: the
		/// swizzle drivers read index -1 for a part the source lacks.
		/// </summary>
		public float this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			_ => default
		};

		public float2 xy => new float2(x, y);
		public float2 yx => new float2(y, x);
		public float2 xz => new float2(x, z);
		public float3 xyz => new float3(x, y, z);
		public float3 xzy => new float3(x, z, y);
		public float3 yxz => new float3(y, x, z);
		public float3 zyx => new float3(z, y, x);
		public float3 zxy => new float3(z, x, y);
		public float3 x_z => new float3(x, default, z);
		public float3 xy_ => new float3(x, y, default);
		public float3 x_y => new float3(x, default, y);
		public float3 _xy => new float3(default, x, y);
		public float2 x_ => new float2(x, default);
		public float2 _y => new float2(default, y);

		public float SqrMagnitude => x * x + y * y + z * z;
		public float Magnitude => MathF.Sqrt(SqrMagnitude);

		/// <summary>The same direction with length 1; the zero vector stays zero.</summary>
		public float3 Normalized
		{
			get
			{
				float magnitude = Magnitude;
				return magnitude > 0 ? this / magnitude : Zero;
			}
		}

		public float3 SetX(float value) => new float3(value, y, z);
		public float3 SetY(float value) => new float3(x, value, z);

		/// <summary>A copy with the component at the index (0 is x) replaced.</summary>
		public float3 SetComponent(float value, int index) => new float3(index == 0 ? value : x, index == 1 ? value : y, index == 2 ? value : z);

		/// <summary>C# source that makes this value, e.g. new float3(1f, 2f, 3f).</summary>
		public string ToStringConstructor() => $"new float3({x.ToString("R", CultureInfo.InvariantCulture)}f, {y.ToString("R", CultureInfo.InvariantCulture)}f, {z.ToString("R", CultureInfo.InvariantCulture)}f)";

		public bool IsNaN => float.IsNaN(x) || float.IsNaN(y) || float.IsNaN(z);
		public bool IsInfinity => float.IsInfinity(x) || float.IsInfinity(y) || float.IsInfinity(z);

		public static float3 operator +(in float3 a, in float3 b) => new float3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static float3 operator +(in float3 a, float b) => new float3(a.x + b, a.y + b, a.z + b);
		public static float3 operator +(float a, in float3 b) => new float3(a + b.x, a + b.y, a + b.z);
		public static float3 operator -(in float3 a, in float3 b) => new float3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static float3 operator -(in float3 a, float b) => new float3(a.x - b, a.y - b, a.z - b);
		public static float3 operator -(float a, in float3 b) => new float3(a - b.x, a - b.y, a - b.z);
		public static float3 operator *(in float3 a, in float3 b) => new float3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float3 operator *(in float3 a, float b) => new float3(a.x * b, a.y * b, a.z * b);
		public static float3 operator *(float a, in float3 b) => new float3(a * b.x, a * b.y, a * b.z);
		public static float3 operator /(in float3 a, in float3 b) => new float3(a.x / b.x, a.y / b.y, a.z / b.z);
		public static float3 operator /(in float3 a, float b) => new float3(a.x / b, a.y / b, a.z / b);
		public static float3 operator /(float a, in float3 b) => new float3(a / b.x, a / b.y, a / b.z);
		public static float3 operator %(in float3 a, in float3 b) => new float3(a.x % b.x, a.y % b.y, a.z % b.z);
		public static float3 operator %(in float3 a, float b) => new float3(a.x % b, a.y % b, a.z % b);
		public static float3 operator %(float a, in float3 b) => new float3(a % b.x, a % b.y, a % b.z);
		public static float3 operator -(in float3 a) => new float3(-a.x, -a.y, -a.z);

		public static bool3 operator <(in float3 a, in float3 b) => new bool3(a.x < b.x, a.y < b.y, a.z < b.z);
		public static bool3 operator <(in float3 a, float b) => new bool3(a.x < b, a.y < b, a.z < b);
		public static bool3 operator >(in float3 a, in float3 b) => new bool3(a.x > b.x, a.y > b.y, a.z > b.z);
		public static bool3 operator >(in float3 a, float b) => new bool3(a.x > b, a.y > b, a.z > b);
		public static bool3 operator <=(in float3 a, in float3 b) => new bool3(a.x <= b.x, a.y <= b.y, a.z <= b.z);
		public static bool3 operator <=(in float3 a, float b) => new bool3(a.x <= b, a.y <= b, a.z <= b);
		public static bool3 operator >=(in float3 a, in float3 b) => new bool3(a.x >= b.x, a.y >= b.y, a.z >= b.z);
		public static bool3 operator >=(in float3 a, float b) => new bool3(a.x >= b, a.y >= b, a.z >= b);

		public static bool operator ==(in float3 a, in float3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(in float3 a, in float3 b) => !(a == b);

		public static implicit operator float3(in float2 v) => new float3(v.x, v.y, default);
		public static explicit operator float3(in float4 v) => new float3(v.x, v.y, v.z);
		public static implicit operator float3(in byte3 v) => new float3(v.x, v.y, v.z);
		public static implicit operator float3(in sbyte3 v) => new float3(v.x, v.y, v.z);
		public static implicit operator float3(in short3 v) => new float3(v.x, v.y, v.z);
		public static implicit operator float3(in ushort3 v) => new float3(v.x, v.y, v.z);
		public static implicit operator float3(in int3 v) => new float3(v.x, v.y, v.z);
		public static implicit operator float3(in uint3 v) => new float3(v.x, v.y, v.z);
		public static implicit operator float3(in long3 v) => new float3(v.x, v.y, v.z);
		public static implicit operator float3(in ulong3 v) => new float3(v.x, v.y, v.z);
		public static explicit operator float3(in double3 v) => new float3((float)v.x, (float)v.y, (float)v.z);

		public bool Equals(float3 other) => this == other;

		public override bool Equals(object obj) => obj is float3 other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z);

		/// <summary>Written as [x; y; z], which the coders parse back.</summary>
		public override string ToString() => $"[{x}; {y}; {z}]";
	}
}
