// Stands in for the physics engine's utility library (BepuUtilities): the symmetric 3x3 matrix a
// body's inverse inertia tensor is stored in.
using System.Numerics;

namespace BepuUtilities;

/// <summary>
/// Lower triangle of a symmetric 3x3 matrix.
/// </summary>
public struct Symmetric3x3
{
	public float XX;

	public float YX;

	public float YY;

	public float ZX;

	public float ZY;

	public float ZZ;

	public static Vector3 Transform(in Vector3 v, in Symmetric3x3 m)
	{
		return new Vector3(m.XX * v.X + m.YX * v.Y + m.ZX * v.Z, m.YX * v.X + m.YY * v.Y + m.ZY * v.Z, m.ZX * v.X + m.ZY * v.Y + m.ZZ * v.Z);
	}

	/// <summary>
	/// Inverts the matrix; a singular matrix gives all zeros.
	/// </summary>
	public static void Invert(in Symmetric3x3 m, out Symmetric3x3 inverse)
	{
		float c00 = m.YY * m.ZZ - m.ZY * m.ZY;
		float c10 = m.ZY * m.ZX - m.YX * m.ZZ;
		float c20 = m.YX * m.ZY - m.YY * m.ZX;
		float determinant = m.XX * c00 + m.YX * c10 + m.ZX * c20;
		if (determinant == 0f || !float.IsFinite(determinant))
		{
			inverse = default;
			return;
		}
		float inv = 1f / determinant;
		inverse.XX = c00 * inv;
		inverse.YX = c10 * inv;
		inverse.ZX = c20 * inv;
		inverse.YY = (m.XX * m.ZZ - m.ZX * m.ZX) * inv;
		inverse.ZY = (m.YX * m.ZX - m.XX * m.ZY) * inv;
		inverse.ZZ = (m.XX * m.YY - m.YX * m.YX) * inv;
	}

	/// <summary>
	/// Computes R * m * R^T for the rotation R of the quaternion: a local tensor in world space.
	/// </summary>
	public static void RotationSandwich(in Quaternion rotation, in Symmetric3x3 m, out Symmetric3x3 result)
	{
		Matrix4x4 r = Matrix4x4.CreateFromQuaternion(rotation);
		// Rows of R are the columns of the row-vector matrix System.Numerics builds.
		Vector3 r0 = new Vector3(r.M11, r.M21, r.M31);
		Vector3 r1 = new Vector3(r.M12, r.M22, r.M32);
		Vector3 r2 = new Vector3(r.M13, r.M23, r.M33);
		Vector3 m0 = Transform(r0, m);
		Vector3 m1 = Transform(r1, m);
		Vector3 m2 = Transform(r2, m);
		result.XX = Vector3.Dot(r0, m0);
		result.YX = Vector3.Dot(r1, m0);
		result.YY = Vector3.Dot(r1, m1);
		result.ZX = Vector3.Dot(r2, m0);
		result.ZY = Vector3.Dot(r2, m1);
		result.ZZ = Vector3.Dot(r2, m2);
	}
}
