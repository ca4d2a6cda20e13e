// Stand-in for Assimp's vector, color and quaternion types, with the members the engine's importer
// and exporter call.
using System;

namespace Assimp;

public struct Vector2D
{
	public float X;

	public float Y;

	public Vector2D(float x, float y)
	{
		X = x;
		Y = y;
	}
}

public struct Vector3D
{
	public float X;

	public float Y;

	public float Z;

	public Vector3D(float x, float y, float z)
	{
		X = x;
		Y = y;
		Z = z;
	}

	/// <summary>
	/// Component by component, e.g. (1, 2, 3) * (-1, 1, 1) = (-1, 2, 3).
	/// </summary>
	public static Vector3D operator *(Vector3D a, Vector3D b) => new Vector3D(a.X * b.X, a.Y * b.Y, a.Z * b.Z);

	public override string ToString() => $"({X}, {Y}, {Z})";
}

public struct Color3D
{
	public float R;

	public float G;

	public float B;

	public Color3D(float r, float g, float b)
	{
		R = r;
		G = g;
		B = b;
	}
}

public struct Color4D
{
	public float R;

	public float G;

	public float B;

	public float A;

	public Color4D(float r, float g, float b, float a)
	{
		R = r;
		G = g;
		B = b;
		A = a;
	}
}

/// <summary>
/// A rotation quaternion; the constructor takes W first.
/// </summary>
public struct Quaternion
{
	public float W;

	public float X;

	public float Y;

	public float Z;

	public Quaternion(float w, float x, float y, float z)
	{
		W = w;
		X = x;
		Y = y;
		Z = z;
	}

	/// <summary>
	/// The rotation as a matrix acting on column vectors, with no translation. The quaternion is
	/// taken to be of unit length.
	/// </summary>
	public Matrix4x4 GetMatrix()
	{
		float xx = X * X, yy = Y * Y, zz = Z * Z;
		float xy = X * Y, xz = X * Z, yz = Y * Z;
		float wx = W * X, wy = W * Y, wz = W * Z;
		return new Matrix4x4(
			1f - 2f * (yy + zz), 2f * (xy - wz), 2f * (xz + wy), 0f,
			2f * (xy + wz), 1f - 2f * (xx + zz), 2f * (yz - wx), 0f,
			2f * (xz - wy), 2f * (yz + wx), 1f - 2f * (xx + yy), 0f,
			0f, 0f, 0f, 1f);
	}

	/// <summary>
	/// The unit quaternion of a pure rotation matrix (column vectors).
	/// </summary>
	internal static Quaternion FromRotation(float m00, float m01, float m02, float m10, float m11, float m12, float m20, float m21, float m22)
	{
		float trace = m00 + m11 + m22;
		Quaternion q;
		if (trace > 0f)
		{
			float s = MathF.Sqrt(trace + 1f) * 2f;
			q = new Quaternion(0.25f * s, (m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s);
		}
		else if (m00 > m11 && m00 > m22)
		{
			float s = MathF.Sqrt(1f + m00 - m11 - m22) * 2f;
			q = new Quaternion((m21 - m12) / s, 0.25f * s, (m01 + m10) / s, (m02 + m20) / s);
		}
		else if (m11 > m22)
		{
			float s = MathF.Sqrt(1f + m11 - m00 - m22) * 2f;
			q = new Quaternion((m02 - m20) / s, (m01 + m10) / s, 0.25f * s, (m12 + m21) / s);
		}
		else
		{
			float s = MathF.Sqrt(1f + m22 - m00 - m11) * 2f;
			q = new Quaternion((m10 - m01) / s, (m02 + m20) / s, (m12 + m21) / s, 0.25f * s);
		}
		float length = MathF.Sqrt(q.W * q.W + q.X * q.X + q.Y * q.Y + q.Z * q.Z);
		return new Quaternion(q.W / length, q.X / length, q.Y / length, q.Z / length);
	}
}
