// Stand-in for Assimp's Matrix4x4: a row-major 4x4 matrix acting on column vectors, so the
// translation is A4, B4, C4 and a * b applies b first.
using System;

namespace Assimp;

public struct Matrix4x4
{
	public float A1, A2, A3, A4;

	public float B1, B2, B3, B4;

	public float C1, C2, C3, C4;

	public float D1, D2, D3, D4;

	public static Matrix4x4 Identity => new Matrix4x4(1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f);

	public Matrix4x4(float a1, float a2, float a3, float a4, float b1, float b2, float b3, float b4, float c1, float c2, float c3, float c4, float d1, float d2, float d3, float d4)
	{
		A1 = a1; A2 = a2; A3 = a3; A4 = a4;
		B1 = b1; B2 = b2; B3 = b3; B4 = b4;
		C1 = c1; C2 = c2; C3 = c3; C4 = c4;
		D1 = d1; D2 = d2; D3 = d3; D4 = d4;
	}

	public static Matrix4x4 FromScaling(Vector3D scaling) => new Matrix4x4(scaling.X, 0f, 0f, 0f, 0f, scaling.Y, 0f, 0f, 0f, 0f, scaling.Z, 0f, 0f, 0f, 0f, 1f);

	public static Matrix4x4 FromTranslation(Vector3D translation) => new Matrix4x4(1f, 0f, 0f, translation.X, 0f, 1f, 0f, translation.Y, 0f, 0f, 1f, translation.Z, 0f, 0f, 0f, 1f);

	public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4(
		a.A1 * b.A1 + a.A2 * b.B1 + a.A3 * b.C1 + a.A4 * b.D1,
		a.A1 * b.A2 + a.A2 * b.B2 + a.A3 * b.C2 + a.A4 * b.D2,
		a.A1 * b.A3 + a.A2 * b.B3 + a.A3 * b.C3 + a.A4 * b.D3,
		a.A1 * b.A4 + a.A2 * b.B4 + a.A3 * b.C4 + a.A4 * b.D4,
		a.B1 * b.A1 + a.B2 * b.B1 + a.B3 * b.C1 + a.B4 * b.D1,
		a.B1 * b.A2 + a.B2 * b.B2 + a.B3 * b.C2 + a.B4 * b.D2,
		a.B1 * b.A3 + a.B2 * b.B3 + a.B3 * b.C3 + a.B4 * b.D3,
		a.B1 * b.A4 + a.B2 * b.B4 + a.B3 * b.C4 + a.B4 * b.D4,
		a.C1 * b.A1 + a.C2 * b.B1 + a.C3 * b.C1 + a.C4 * b.D1,
		a.C1 * b.A2 + a.C2 * b.B2 + a.C3 * b.C2 + a.C4 * b.D2,
		a.C1 * b.A3 + a.C2 * b.B3 + a.C3 * b.C3 + a.C4 * b.D3,
		a.C1 * b.A4 + a.C2 * b.B4 + a.C3 * b.C4 + a.C4 * b.D4,
		a.D1 * b.A1 + a.D2 * b.B1 + a.D3 * b.C1 + a.D4 * b.D1,
		a.D1 * b.A2 + a.D2 * b.B2 + a.D3 * b.C2 + a.D4 * b.D2,
		a.D1 * b.A3 + a.D2 * b.B3 + a.D3 * b.C3 + a.D4 * b.D3,
		a.D1 * b.A4 + a.D2 * b.B4 + a.D3 * b.C4 + a.D4 * b.D4);

	/// <summary>
	/// Inverts the matrix in place. A matrix with no inverse (determinant 0) becomes all NaN, so
	/// the failure shows wherever the result is used.
	/// </summary>
	public void Inverse()
	{
		// 2x2 minors of the lower two rows and of the upper two rows.
		float s0 = C1 * D2 - C2 * D1, s1 = C1 * D3 - C3 * D1, s2 = C1 * D4 - C4 * D1;
		float s3 = C2 * D3 - C3 * D2, s4 = C2 * D4 - C4 * D2, s5 = C3 * D4 - C4 * D3;
		float t0 = A1 * B2 - A2 * B1, t1 = A1 * B3 - A3 * B1, t2 = A1 * B4 - A4 * B1;
		float t3 = A2 * B3 - A3 * B2, t4 = A2 * B4 - A4 * B2, t5 = A3 * B4 - A4 * B3;
		float det = t0 * s5 - t1 * s4 + t2 * s3 + t3 * s2 - t4 * s1 + t5 * s0;
		if (det == 0f)
		{
			this = new Matrix4x4(float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN, float.NaN);
			return;
		}
		float inv = 1f / det;
		this = new Matrix4x4(
			(B2 * s5 - B3 * s4 + B4 * s3) * inv,
			(-A2 * s5 + A3 * s4 - A4 * s3) * inv,
			(D2 * t5 - D3 * t4 + D4 * t3) * inv,
			(-C2 * t5 + C3 * t4 - C4 * t3) * inv,
			(-B1 * s5 + B3 * s2 - B4 * s1) * inv,
			(A1 * s5 - A3 * s2 + A4 * s1) * inv,
			(-D1 * t5 + D3 * t2 - D4 * t1) * inv,
			(C1 * t5 - C3 * t2 + C4 * t1) * inv,
			(B1 * s4 - B2 * s2 + B4 * s0) * inv,
			(-A1 * s4 + A2 * s2 - A4 * s0) * inv,
			(D1 * t4 - D2 * t2 + D4 * t0) * inv,
			(-C1 * t4 + C2 * t2 - C4 * t0) * inv,
			(-B1 * s3 + B2 * s1 - B3 * s0) * inv,
			(A1 * s3 - A2 * s1 + A3 * s0) * inv,
			(-D1 * t3 + D2 * t1 - D3 * t0) * inv,
			(C1 * t3 - C2 * t1 + C3 * t0) * inv);
	}

	/// <summary>
	/// Splits an affine matrix into scaling, then rotation, then translation. A mirroring matrix
	/// gets a negative X scale.
	/// </summary>
	public void Decompose(out Vector3D scaling, out Quaternion rotation, out Vector3D translation)
	{
		translation = new Vector3D(A4, B4, C4);
		float sx = MathF.Sqrt(A1 * A1 + B1 * B1 + C1 * C1);
		float sy = MathF.Sqrt(A2 * A2 + B2 * B2 + C2 * C2);
		float sz = MathF.Sqrt(A3 * A3 + B3 * B3 + C3 * C3);
		float det = A1 * (B2 * C3 - B3 * C2) - A2 * (B1 * C3 - B3 * C1) + A3 * (B1 * C2 - B2 * C1);
		if (det < 0f)
		{
			sx = -sx;
		}
		scaling = new Vector3D(sx, sy, sz);
		if (sx == 0f || sy == 0f || sz == 0f)
		{
			rotation = new Quaternion(1f, 0f, 0f, 0f);
			return;
		}
		rotation = Quaternion.FromRotation(A1 / sx, A2 / sy, A3 / sz, B1 / sx, B2 / sy, B3 / sz, C1 / sx, C2 / sy, C3 / sz);
	}

	/// <summary>
	/// Rotation and translation of a matrix taken to have no scaling.
	/// </summary>
	public void DecomposeNoScaling(out Quaternion rotation, out Vector3D translation)
	{
		translation = new Vector3D(A4, B4, C4);
		rotation = Quaternion.FromRotation(A1, A2, A3, B1, B2, B3, C1, C2, C3);
	}

	/// <summary>
	/// The point transformed by this matrix (translation included).
	/// </summary>
	internal Vector3D TransformPoint(Vector3D p) => new Vector3D(A1 * p.X + A2 * p.Y + A3 * p.Z + A4, B1 * p.X + B2 * p.Y + B3 * p.Z + B4, C1 * p.X + C2 * p.Y + C3 * p.Z + C4);
}
