// Replacement for Elements.Core: float4x4, a 4 by 4 matrix of float values.
using System;

namespace Elements.Core
{
	/// <summary>
	/// A 4 by 4 matrix; mRC is row R, column C. Vectors are columns and are multiplied on the right
	/// (M * v), so in a product the right matrix applies first.
	/// </summary>
	public readonly partial struct float4x4 : IEquatable<float4x4>
	{
		public readonly float m00, m01, m02, m03;
		public readonly float m10, m11, m12, m13;
		public readonly float m20, m21, m22, m23;
		public readonly float m30, m31, m32, m33;

		public static readonly float4x4 Identity = new float4x4(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

		public float4x4(float m00, float m01, float m02, float m03, float m10, float m11, float m12, float m13, float m20, float m21, float m22, float m23, float m30, float m31, float m32, float m33)
		{
			this.m00 = m00;
			this.m01 = m01;
			this.m02 = m02;
			this.m03 = m03;
			this.m10 = m10;
			this.m11 = m11;
			this.m12 = m12;
			this.m13 = m13;
			this.m20 = m20;
			this.m21 = m21;
			this.m22 = m22;
			this.m23 = m23;
			this.m30 = m30;
			this.m31 = m31;
			this.m32 = m32;
			this.m33 = m33;
		}

		public float4x4 Transposed => new float4x4(m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33);

		public float Determinant => (m00 * (m11 * (m22 * m33 - m23 * m32) - m12 * (m21 * m33 - m23 * m31) + m13 * (m21 * m32 - m22 * m31)) - m01 * (m10 * (m22 * m33 - m23 * m32) - m12 * (m20 * m33 - m23 * m30) + m13 * (m20 * m32 - m22 * m30)) + m02 * (m10 * (m21 * m33 - m23 * m31) - m11 * (m20 * m33 - m23 * m30) + m13 * (m20 * m31 - m21 * m30)) - m03 * (m10 * (m21 * m32 - m22 * m31) - m11 * (m20 * m32 - m22 * m30) + m12 * (m20 * m31 - m21 * m30)));

		/// <summary>The inverse (adjugate over determinant); a singular matrix gives all NaN.</summary>
		public float4x4 Inverse
		{
			get
			{
				float inv = 1 / Determinant;
				return new float4x4(
					(m11 * (m22 * m33 - m23 * m32) - m12 * (m21 * m33 - m23 * m31) + m13 * (m21 * m32 - m22 * m31)) * inv,
					-(m01 * (m22 * m33 - m23 * m32) - m02 * (m21 * m33 - m23 * m31) + m03 * (m21 * m32 - m22 * m31)) * inv,
					(m01 * (m12 * m33 - m13 * m32) - m02 * (m11 * m33 - m13 * m31) + m03 * (m11 * m32 - m12 * m31)) * inv,
					-(m01 * (m12 * m23 - m13 * m22) - m02 * (m11 * m23 - m13 * m21) + m03 * (m11 * m22 - m12 * m21)) * inv,
					-(m10 * (m22 * m33 - m23 * m32) - m12 * (m20 * m33 - m23 * m30) + m13 * (m20 * m32 - m22 * m30)) * inv,
					(m00 * (m22 * m33 - m23 * m32) - m02 * (m20 * m33 - m23 * m30) + m03 * (m20 * m32 - m22 * m30)) * inv,
					-(m00 * (m12 * m33 - m13 * m32) - m02 * (m10 * m33 - m13 * m30) + m03 * (m10 * m32 - m12 * m30)) * inv,
					(m00 * (m12 * m23 - m13 * m22) - m02 * (m10 * m23 - m13 * m20) + m03 * (m10 * m22 - m12 * m20)) * inv,
					(m10 * (m21 * m33 - m23 * m31) - m11 * (m20 * m33 - m23 * m30) + m13 * (m20 * m31 - m21 * m30)) * inv,
					-(m00 * (m21 * m33 - m23 * m31) - m01 * (m20 * m33 - m23 * m30) + m03 * (m20 * m31 - m21 * m30)) * inv,
					(m00 * (m11 * m33 - m13 * m31) - m01 * (m10 * m33 - m13 * m30) + m03 * (m10 * m31 - m11 * m30)) * inv,
					-(m00 * (m11 * m23 - m13 * m21) - m01 * (m10 * m23 - m13 * m20) + m03 * (m10 * m21 - m11 * m20)) * inv,
					-(m10 * (m21 * m32 - m22 * m31) - m11 * (m20 * m32 - m22 * m30) + m12 * (m20 * m31 - m21 * m30)) * inv,
					(m00 * (m21 * m32 - m22 * m31) - m01 * (m20 * m32 - m22 * m30) + m02 * (m20 * m31 - m21 * m30)) * inv,
					-(m00 * (m11 * m32 - m12 * m31) - m01 * (m10 * m32 - m12 * m30) + m02 * (m10 * m31 - m11 * m30)) * inv,
					(m00 * (m11 * m22 - m12 * m21) - m01 * (m10 * m22 - m12 * m20) + m02 * (m10 * m21 - m11 * m20)) * inv);
			}
		}

		public static float4x4 operator *(in float4x4 a, in float4x4 b) => new float4x4(
			a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20 + a.m03 * b.m30,
			a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21 + a.m03 * b.m31,
			a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22 + a.m03 * b.m32,
			a.m00 * b.m03 + a.m01 * b.m13 + a.m02 * b.m23 + a.m03 * b.m33,
			a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20 + a.m13 * b.m30,
			a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21 + a.m13 * b.m31,
			a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22 + a.m13 * b.m32,
			a.m10 * b.m03 + a.m11 * b.m13 + a.m12 * b.m23 + a.m13 * b.m33,
			a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20 + a.m23 * b.m30,
			a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21 + a.m23 * b.m31,
			a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22 + a.m23 * b.m32,
			a.m20 * b.m03 + a.m21 * b.m13 + a.m22 * b.m23 + a.m23 * b.m33,
			a.m30 * b.m00 + a.m31 * b.m10 + a.m32 * b.m20 + a.m33 * b.m30,
			a.m30 * b.m01 + a.m31 * b.m11 + a.m32 * b.m21 + a.m33 * b.m31,
			a.m30 * b.m02 + a.m31 * b.m12 + a.m32 * b.m22 + a.m33 * b.m32,
			a.m30 * b.m03 + a.m31 * b.m13 + a.m32 * b.m23 + a.m33 * b.m33);

		public static float4 operator *(in float4x4 m, in float4 v) => new float4(
			m.m00 * v.x + m.m01 * v.y + m.m02 * v.z + m.m03 * v.w,
			m.m10 * v.x + m.m11 * v.y + m.m12 * v.z + m.m13 * v.w,
			m.m20 * v.x + m.m21 * v.y + m.m22 * v.z + m.m23 * v.w,
			m.m30 * v.x + m.m31 * v.y + m.m32 * v.z + m.m33 * v.w);

		public static bool operator ==(in float4x4 a, in float4x4 b) => a.m00 == b.m00 && a.m01 == b.m01 && a.m02 == b.m02 && a.m03 == b.m03 && a.m10 == b.m10 && a.m11 == b.m11 && a.m12 == b.m12 && a.m13 == b.m13 && a.m20 == b.m20 && a.m21 == b.m21 && a.m22 == b.m22 && a.m23 == b.m23 && a.m30 == b.m30 && a.m31 == b.m31 && a.m32 == b.m32 && a.m33 == b.m33;
		public static bool operator !=(in float4x4 a, in float4x4 b) => !(a == b);

		public static explicit operator float4x4(in float2x2 v) => new float4x4(v.m00, v.m01, 0, 0, v.m10, v.m11, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
		public static explicit operator float4x4(in float3x3 v) => new float4x4(v.m00, v.m01, v.m02, 0, v.m10, v.m11, v.m12, 0, v.m20, v.m21, v.m22, 0, 0, 0, 0, 1);

		/// <summary>Scales, then rotates, then moves (translation * rotation * scale).</summary>
		public static float4x4 Transform(in float3 position, in floatQ rotation, in float3 scale)
		{
			float3x3 r = float3x3.Rotation(rotation);
			return new float4x4(r.m00 * scale.x, r.m01 * scale.y, r.m02 * scale.z, position.x, r.m10 * scale.x, r.m11 * scale.y, r.m12 * scale.z, position.y, r.m20 * scale.x, r.m21 * scale.y, r.m22 * scale.z, position.z, 0, 0, 0, 1);
		}

		public static float4x4 Transform(in float3 position, in floatQ rotation) => Transform(position, rotation, float3.One);

		/// <summary>Transforms a point by the upper 3 rows (no projective divide).</summary>
		public float3 TransformPoint3x4(in float3 p) => new float3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);

		/// <summary>Transforms a point with the projective divide by the fourth row.</summary>
		public float3 TransformPoint(in float3 p)
		{
			float pw = m30 * p.x + m31 * p.y + m32 * p.z + m33;
			return TransformPoint3x4(p) / pw;
		}

		/// <summary>Transforms a direction: rotation and scale, no translation.</summary>
		public float3 TransformDirection(in float3 d) => new float3(m00 * d.x + m01 * d.y + m02 * d.z, m10 * d.x + m11 * d.y + m12 * d.z, m20 * d.x + m21 * d.y + m22 * d.z);

		/// <summary>Transforms a length by the mean scale of the three axes.</summary>
		public float TransformScale(float distance) => distance * (DecomposedScale.x + DecomposedScale.y + DecomposedScale.z) / 3;

		public float3 DecomposedPosition => new float3(m03, m13, m23);

		/// <summary>The length of each axis column; negative on x when the axes are mirrored.</summary>
		public float3 DecomposedScale
		{
			get
			{
				float3 s = new float3(new float3(m00, m10, m20).Magnitude, new float3(m01, m11, m21).Magnitude, new float3(m02, m12, m22).Magnitude);
				float det = m00 * (m11 * m22 - m12 * m21) - m01 * (m10 * m22 - m12 * m20) + m02 * (m10 * m21 - m11 * m20);
				return det < 0 ? new float3(-s.x, s.y, s.z) : s;
			}
		}

		public floatQ DecomposedRotation
		{
			get
			{
				float3 s = DecomposedScale;
				if (s.x == 0 || s.y == 0 || s.z == 0)
				{
					return floatQ.Identity;
				}
				return floatQ.FromBasis(new float3(m00, m10, m20) / s.x, new float3(m01, m11, m21) / s.y, new float3(m02, m12, m22) / s.z);
			}
		}

		public bool Equals(float4x4 other) => this == other;

		public override bool Equals(object obj) => obj is float4x4 other && this == other;

		public override int GetHashCode()
		{
			HashCode hash = default;
			hash.Add(m00);
			hash.Add(m01);
			hash.Add(m02);
			hash.Add(m03);
			hash.Add(m10);
			hash.Add(m11);
			hash.Add(m12);
			hash.Add(m13);
			hash.Add(m20);
			hash.Add(m21);
			hash.Add(m22);
			hash.Add(m23);
			hash.Add(m30);
			hash.Add(m31);
			hash.Add(m32);
			hash.Add(m33);
			return hash.ToHashCode();
		}

		public override string ToString() => $"[[{m00}; {m01}; {m02}; {m03}]; [{m10}; {m11}; {m12}; {m13}]; [{m20}; {m21}; {m22}; {m23}]; [{m30}; {m31}; {m32}; {m33}]]";
	}
}
