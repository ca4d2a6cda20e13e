// Replacement for Elements.Core: double2x2, a 2 by 2 matrix of double values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A 2 by 2 matrix; mRC is row R, column C. Vectors are columns and are multiplied on the right
	/// (M * v), so in a product the right matrix applies first.
	/// </summary>
	public readonly partial struct double2x2 : IEquatable<double2x2>
	{
		public readonly double m00, m01;
		public readonly double m10, m11;

		public static readonly double2x2 Identity = new double2x2(1, 0, 0, 1);

		public double2x2(double m00, double m01, double m10, double m11)
		{
			this.m00 = m00;
			this.m01 = m01;
			this.m10 = m10;
			this.m11 = m11;
		}

		public double2x2 Transposed => new double2x2(m00, m10, m01, m11);

		public double Determinant => (m00 * m11 - m01 * m10);

		/// <summary>The inverse (adjugate over determinant); a singular matrix gives all NaN.</summary>
		public double2x2 Inverse
		{
			get
			{
				double inv = 1 / Determinant;
				return new double2x2(
					m11 * inv,
					-m01 * inv,
					-m10 * inv,
					m00 * inv);
			}
		}

		public static double2x2 operator *(in double2x2 a, in double2x2 b) => new double2x2(
			a.m00 * b.m00 + a.m01 * b.m10,
			a.m00 * b.m01 + a.m01 * b.m11,
			a.m10 * b.m00 + a.m11 * b.m10,
			a.m10 * b.m01 + a.m11 * b.m11);

		public static double2 operator *(in double2x2 m, in double2 v) => new double2(
			m.m00 * v.x + m.m01 * v.y,
			m.m10 * v.x + m.m11 * v.y);

		public static bool operator ==(in double2x2 a, in double2x2 b) => a.m00 == b.m00 && a.m01 == b.m01 && a.m10 == b.m10 && a.m11 == b.m11;
		public static bool operator !=(in double2x2 a, in double2x2 b) => !(a == b);

		public static explicit operator double2x2(in double3x3 v) => new double2x2(v.m00, v.m01, v.m10, v.m11);
		public static explicit operator double2x2(in double4x4 v) => new double2x2(v.m00, v.m01, v.m10, v.m11);
		public static implicit operator double2x2(in float2x2 v) => new double2x2(v.m00, v.m01, v.m10, v.m11);
		public static explicit operator float2x2(in double2x2 v) => new float2x2((float)v.m00, (float)v.m01, (float)v.m10, (float)v.m11);

		public bool Equals(double2x2 other) => this == other;

		public override bool Equals(object obj) => obj is double2x2 other && this == other;

		public override int GetHashCode()
		{
			HashCode hash = default;
			hash.Add(m00);
			hash.Add(m01);
			hash.Add(m10);
			hash.Add(m11);
			return hash.ToHashCode();
		}

		public override string ToString() => $"[[{m00}; {m01}]; [{m10}; {m11}]]";
	}
}
