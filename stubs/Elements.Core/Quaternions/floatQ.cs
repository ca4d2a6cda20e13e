// Replacement for Elements.Core: floatQ, a rotation quaternion of float values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A rotation stored as a unit quaternion (x, y, z are the vector part, w the scalar part).
	/// The space is left-handed with y up and z forward; Euler angles are in degrees and apply
	/// z first, then x, then y.
	/// </summary>
	public readonly partial struct floatQ : IEquatable<floatQ>
	{
		public readonly float x;
		public readonly float y;
		public readonly float z;
		public readonly float w;

		public static readonly floatQ Identity = new floatQ(0, 0, 0, 1);

		public floatQ(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public float this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			3 => w,
			_ => throw new IndexOutOfRangeException($"floatQ has no component {index}")
		};

		public float3 xyz => new float3(x, y, z);

		/// <summary>The inverse rotation.</summary>
		public floatQ Inverted
		{
			get
			{
				float lengthSqr = x * x + y * y + z * z + w * w;
				if (lengthSqr <= 0)
				{
					return Identity;
				}
				return new floatQ(-x / lengthSqr, -y / lengthSqr, -z / lengthSqr, w / lengthSqr);
			}
		}

		/// <summary>The same rotation scaled back to length 1; a zero quaternion becomes the identity.</summary>
		public floatQ Normalized
		{
			get
			{
				float length = MathF.Sqrt(x * x + y * y + z * z + w * w);
				if (length <= 0 || float.IsNaN(length))
				{
					return Identity;
				}
				return new floatQ(x / length, y / length, z / length, w / length);
			}
		}

		/// <summary>Normalized without the checks for a zero or invalid length.</summary>
		public floatQ FastNormalized
		{
			get
			{
				float inv = 1 / MathF.Sqrt(x * x + y * y + z * z + w * w);
				return new floatQ(x * inv, y * inv, z * inv, w * inv);
			}
		}

		/// <summary>No component is NaN or infinite.</summary>
		public bool IsValid => float.IsFinite(x) && float.IsFinite(y) && float.IsFinite(z) && float.IsFinite(w);

		/// <summary>C# source that makes this value, e.g. new floatQ(0f, 0f, 0f, 1f).</summary>
		public string ToStringConstructor() => $"new floatQ({x.ToString("R", CultureInfo.InvariantCulture)}f, {y.ToString("R", CultureInfo.InvariantCulture)}f, {z.ToString("R", CultureInfo.InvariantCulture)}f, {w.ToString("R", CultureInfo.InvariantCulture)}f)";

		/// <summary>
		/// The Euler angles in degrees that Euler() turns back into this rotation, each in (-180, 180].
		/// At a pitch of +-90 degrees the roll is put into the yaw.
		/// </summary>
		public float3 EulerAngles
		{
			get
			{
				float sinX = 2 * (w * x - y * z);
				float ax;
				float ay;
				float az;
				if (MathF.Abs(sinX) >= (float)0.9999995)
				{
					ax = MathF.CopySign((float)MathF.PI / 2, sinX);
					ay = MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					az = 0;
				}
				else
				{
					ax = MathF.Asin(sinX);
					ay = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					az = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				return new float3(ax, ay, az) * (float)(180 / Math.PI);
			}
		}

		/// <summary>The rotation axis (unit length) and the angle around it in degrees.</summary>
		public void ToAxisAngle(out float3 axis, out float angle)
		{
			floatQ q = w < 0 ? new floatQ(-x, -y, -z, -w) : Normalized;
			angle = 2 * MathF.Acos(MathX.Clamp(q.w, -1, 1)) * (float)(180 / Math.PI);
			float s = MathF.Sqrt(1 - q.w * q.w);
			axis = s < (float)1e-6 ? float3.Up : new float3(q.x / s, q.y / s, q.z / s);
		}

		/// <summary>Rotates around the axis by the angle in degrees; 90 around up turns forward to right.</summary>
		public static floatQ AxisAngle(in float3 axis, float angle)
		{
			float3 n = axis.Normalized;
			float half = angle * (float)(Math.PI / 180) * (float)0.5;
			float s = MathF.Sin(half);
			return new floatQ(n.x * s, n.y * s, n.z * s, MathF.Cos(half));
		}

		/// <summary>Turns by z degrees around the forward axis, then x around right, then y around up.</summary>
		public static floatQ Euler(float x, float y, float z)
		{
			float hx = x * (float)(Math.PI / 180) * (float)0.5;
			float hy = y * (float)(Math.PI / 180) * (float)0.5;
			float hz = z * (float)(Math.PI / 180) * (float)0.5;
			floatQ qx = new floatQ(MathF.Sin(hx), 0, 0, MathF.Cos(hx));
			floatQ qy = new floatQ(0, MathF.Sin(hy), 0, MathF.Cos(hy));
			floatQ qz = new floatQ(0, 0, MathF.Sin(hz), MathF.Cos(hz));
			return qy * qx * qz;
		}

		public static floatQ Euler(in float3 angles) => Euler(angles.x, angles.y, angles.z);

		/// <summary>
		/// Turns the forward axis (z) onto the given direction, with y as close to up as it can be.
		/// A zero direction gives the identity.
		/// </summary>
		public static floatQ LookRotation(in float3 forward, in float3 up)
		{
			float3 f = forward.Normalized;
			if (f == float3.Zero)
			{
				return Identity;
			}
			float3 r = MathX.Cross(up, f);
			if (r.SqrMagnitude < (float)1e-12)
			{
				// Up is parallel to forward: any right angle to it will do.
				r = MathX.Cross(MathF.Abs(f.x) < (float)0.9 ? float3.Right : float3.Up, f);
			}
			r = r.Normalized;
			float3 u = MathX.Cross(f, r);
			return FromBasis(r, u, f);
		}

		public static floatQ LookRotation(in float3 forward) => LookRotation(forward, float3.Up);

		/// <summary>The shortest rotation that turns the direction from onto the direction to.</summary>
		public static floatQ FromToRotation(in float3 from, in float3 to)
		{
			float3 a = from.Normalized;
			float3 b = to.Normalized;
			float dot = MathX.Dot(a, b);
			if (dot < (float)(-0.999999))
			{
				// Opposite directions: half a turn around any axis at a right angle to them.
				float3 axis = MathX.Cross(float3.Right, a);
				if (axis.SqrMagnitude < (float)1e-6)
				{
					axis = MathX.Cross(float3.Up, a);
				}
				axis = axis.Normalized;
				return new floatQ(axis.x, axis.y, axis.z, 0);
			}
			float3 c = MathX.Cross(a, b);
			return new floatQ(c.x, c.y, c.z, 1 + dot).Normalized;
		}

		/// <summary>The rotation that takes the orientation from to the orientation to (to * from^-1).</summary>
		public static floatQ FromToRotation(in floatQ from, in floatQ to) => to * from.Inverted;

		public static floatQ Multiply(in floatQ a, in floatQ b) => a * b;

		/// <summary>The rotation whose local axes are the given unit right, up and forward vectors.</summary>
		public static floatQ FromBasis(in float3 right, in float3 up, in float3 forward)
		{
			float trace = right.x + up.y + forward.z;
			if (trace > 0)
			{
				float s = MathF.Sqrt(trace + 1) * 2;
				return new floatQ((up.z - forward.y) / s, (forward.x - right.z) / s, (right.y - up.x) / s, s / 4).Normalized;
			}
			if (right.x > up.y && right.x > forward.z)
			{
				float s = MathF.Sqrt(1 + right.x - up.y - forward.z) * 2;
				return new floatQ(s / 4, (up.x + right.y) / s, (forward.x + right.z) / s, (up.z - forward.y) / s).Normalized;
			}
			if (up.y > forward.z)
			{
				float s = MathF.Sqrt(1 + up.y - right.x - forward.z) * 2;
				return new floatQ((up.x + right.y) / s, s / 4, (forward.y + up.z) / s, (forward.x - right.z) / s).Normalized;
			}
			float s2 = MathF.Sqrt(1 + forward.z - right.x - up.y) * 2;
			return new floatQ((forward.x + right.z) / s2, (forward.y + up.z) / s2, s2 / 4, (right.y - up.x) / s2).Normalized;
		}

		/// <summary>Applies b first, then a.</summary>
		public static floatQ operator *(in floatQ a, in floatQ b)
		{
			return new floatQ(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>Rotates the vector.</summary>
		public static float3 operator *(in floatQ q, in float3 v)
		{
			float3 u = new float3(q.x, q.y, q.z);
			float3 t = 2 * MathX.Cross(u, v);
			return v + q.w * t + MathX.Cross(u, t);
		}

		public static bool operator ==(in floatQ a, in floatQ b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in floatQ a, in floatQ b) => !(a == b);

		public static explicit operator floatQ(in float4 v) => new floatQ(v.x, v.y, v.z, v.w);
		public static explicit operator float4(in floatQ q) => new float4(q.x, q.y, q.z, q.w);

		public bool Equals(floatQ other) => this == other;

		public override bool Equals(object obj) => obj is floatQ other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
