// Replacement for Elements.Core: double3x3, a 3 by 3 matrix of double values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A 3 by 3 matrix; mRC is row R, column C. Vectors are columns and are multiplied on the right
	/// (M * v), so in a product the right matrix applies first.
	/// </summary>
	public readonly partial struct double3x3 : IEquatable<double3x3>
	{
		public readonly double m00, m01, m02;
		public readonly double m10, m11, m12;
		public readonly double m20, m21, m22;

		public static readonly double3x3 Identity = new double3x3(1, 0, 0, 0, 1, 0, 0, 0, 1);

		public double3x3(double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22)
		{
			this.m00 = m00;
			this.m01 = m01;
			this.m02 = m02;
			this.m10 = m10;
			this.m11 = m11;
			this.m12 = m12;
			this.m20 = m20;
			this.m21 = m21;
			this.m22 = m22;
		}

		public double3x3 Transposed => new double3x3(m00, m10, m20, m01, m11, m21, m02, m12, m22);

		public double Determinant => (m00 * (m11 * m22 - m12 * m21) - m01 * (m10 * m22 - m12 * m20) + m02 * (m10 * m21 - m11 * m20));

		/// <summary>The inverse (adjugate over determinant); a singular matrix gives all NaN.</summary>
		public double3x3 Inverse
		{
			get
			{
				double inv = 1 / Determinant;
				return new double3x3(
					(m11 * m22 - m12 * m21) * inv,
					-(m01 * m22 - m02 * m21) * inv,
					(m01 * m12 - m02 * m11) * inv,
					-(m10 * m22 - m12 * m20) * inv,
					(m00 * m22 - m02 * m20) * inv,
					-(m00 * m12 - m02 * m10) * inv,
					(m10 * m21 - m11 * m20) * inv,
					-(m00 * m21 - m01 * m20) * inv,
					(m00 * m11 - m01 * m10) * inv);
			}
		}

		public static double3x3 operator *(in double3x3 a, in double3x3 b) => new double3x3(
			a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20,
			a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21,
			a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22,
			a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20,
			a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21,
			a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22,
			a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20,
			a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21,
			a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22);

		public static double3 operator *(in double3x3 m, in double3 v) => new double3(
			m.m00 * v.x + m.m01 * v.y + m.m02 * v.z,
			m.m10 * v.x + m.m11 * v.y + m.m12 * v.z,
			m.m20 * v.x + m.m21 * v.y + m.m22 * v.z);

		public static bool operator ==(in double3x3 a, in double3x3 b) => a.m00 == b.m00 && a.m01 == b.m01 && a.m02 == b.m02 && a.m10 == b.m10 && a.m11 == b.m11 && a.m12 == b.m12 && a.m20 == b.m20 && a.m21 == b.m21 && a.m22 == b.m22;
		public static bool operator !=(in double3x3 a, in double3x3 b) => !(a == b);

		public static explicit operator double3x3(in double2x2 v) => new double3x3(v.m00, v.m01, 0, v.m10, v.m11, 0, 0, 0, 1);
		public static explicit operator double3x3(in double4x4 v) => new double3x3(v.m00, v.m01, v.m02, v.m10, v.m11, v.m12, v.m20, v.m21, v.m22);
		public static implicit operator double3x3(in float3x3 v) => new double3x3(v.m00, v.m01, v.m02, v.m10, v.m11, v.m12, v.m20, v.m21, v.m22);
		public static explicit operator float3x3(in double3x3 v) => new float3x3((float)v.m00, (float)v.m01, (float)v.m02, (float)v.m10, (float)v.m11, (float)v.m12, (float)v.m20, (float)v.m21, (float)v.m22);

		/// <summary>The rotation matrix of the quaternion.</summary>
		public static double3x3 Rotation(in doubleQ q)
		{
			double xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z;
			double xy = q.x * q.y, xz = q.x * q.z, yz = q.y * q.z;
			double wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
			return new double3x3(1 - 2 * (yy + zz), 2 * (xy - wz), 2 * (xz + wy), 2 * (xy + wz), 1 - 2 * (xx + zz), 2 * (yz - wx), 2 * (xz - wy), 2 * (yz + wx), 1 - 2 * (xx + yy));
		}

		public bool Equals(double3x3 other) => this == other;

		public override bool Equals(object obj) => obj is double3x3 other && this == other;

		public override int GetHashCode()
		{
			HashCode hash = default;
			hash.Add(m00);
			hash.Add(m01);
			hash.Add(m02);
			hash.Add(m10);
			hash.Add(m11);
			hash.Add(m12);
			hash.Add(m20);
			hash.Add(m21);
			hash.Add(m22);
			return hash.ToHashCode();
		}

		public override string ToString() => $"[[{m00}; {m01}; {m02}]; [{m10}; {m11}; {m12}]; [{m20}; {m21}; {m22}]]";
	}
}
