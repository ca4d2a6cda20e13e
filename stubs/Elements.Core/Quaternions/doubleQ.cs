// Replacement for Elements.Core: doubleQ, a rotation quaternion of double values.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A rotation stored as a unit quaternion (x, y, z are the vector part, w the scalar part).
	/// The space is left-handed with y up and z forward; Euler angles are in degrees and apply
	/// z first, then x, then y.
	/// </summary>
	public readonly partial struct doubleQ : IEquatable<doubleQ>
	{
		public readonly double x;
		public readonly double y;
		public readonly double z;
		public readonly double w;

		public static readonly doubleQ Identity = new doubleQ(0, 0, 0, 1);

		public doubleQ(double x, double y, double z, double w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public double this[int index] => index switch
		{
			0 => x,
			1 => y,
			2 => z,
			3 => w,
			_ => throw new IndexOutOfRangeException($"doubleQ has no component {index}")
		};

		public double3 xyz => new double3(x, y, z);

		/// <summary>The inverse rotation.</summary>
		public doubleQ Inverted
		{
			get
			{
				double lengthSqr = x * x + y * y + z * z + w * w;
				if (lengthSqr <= 0)
				{
					return Identity;
				}
				return new doubleQ(-x / lengthSqr, -y / lengthSqr, -z / lengthSqr, w / lengthSqr);
			}
		}

		/// <summary>The same rotation scaled back to length 1; a zero quaternion becomes the identity.</summary>
		public doubleQ Normalized
		{
			get
			{
				double length = Math.Sqrt(x * x + y * y + z * z + w * w);
				if (length <= 0 || double.IsNaN(length))
				{
					return Identity;
				}
				return new doubleQ(x / length, y / length, z / length, w / length);
			}
		}

		/// <summary>Normalized without the checks for a zero or invalid length.</summary>
		public doubleQ FastNormalized
		{
			get
			{
				double inv = 1 / Math.Sqrt(x * x + y * y + z * z + w * w);
				return new doubleQ(x * inv, y * inv, z * inv, w * inv);
			}
		}

		/// <summary>No component is NaN or infinite.</summary>
		public bool IsValid => double.IsFinite(x) && double.IsFinite(y) && double.IsFinite(z) && double.IsFinite(w);

		/// <summary>C# source that makes this value, e.g. new doubleQ(0f, 0f, 0f, 1f).</summary>
		public string ToStringConstructor() => $"new doubleQ({x.ToString("R", CultureInfo.InvariantCulture)}d, {y.ToString("R", CultureInfo.InvariantCulture)}d, {z.ToString("R", CultureInfo.InvariantCulture)}d, {w.ToString("R", CultureInfo.InvariantCulture)}d)";

		/// <summary>
		/// The Euler angles in degrees that Euler() turns back into this rotation, each in (-180, 180].
		/// At a pitch of +-90 degrees the roll is put into the yaw.
		/// </summary>
		public double3 EulerAngles
		{
			get
			{
				double sinX = 2 * (w * x - y * z);
				double ax;
				double ay;
				double az;
				if (Math.Abs(sinX) >= (double)0.9999995)
				{
					ax = Math.CopySign((double)Math.PI / 2, sinX);
					ay = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					az = 0;
				}
				else
				{
					ax = Math.Asin(sinX);
					ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				return new double3(ax, ay, az) * (double)(180 / Math.PI);
			}
		}

		/// <summary>The rotation axis (unit length) and the angle around it in degrees.</summary>
		public void ToAxisAngle(out double3 axis, out double angle)
		{
			doubleQ q = w < 0 ? new doubleQ(-x, -y, -z, -w) : Normalized;
			angle = 2 * Math.Acos(MathX.Clamp(q.w, -1, 1)) * (double)(180 / Math.PI);
			double s = Math.Sqrt(1 - q.w * q.w);
			axis = s < (double)1e-6 ? double3.Up : new double3(q.x / s, q.y / s, q.z / s);
		}

		/// <summary>Rotates around the axis by the angle in degrees; 90 around up turns forward to right.</summary>
		public static doubleQ AxisAngle(in double3 axis, double angle)
		{
			double3 n = axis.Normalized;
			double half = angle * (double)(Math.PI / 180) * (double)0.5;
			double s = Math.Sin(half);
			return new doubleQ(n.x * s, n.y * s, n.z * s, Math.Cos(half));
		}

		/// <summary>Turns by z degrees around the forward axis, then x around right, then y around up.</summary>
		public static doubleQ Euler(double x, double y, double z)
		{
			double hx = x * (double)(Math.PI / 180) * (double)0.5;
			double hy = y * (double)(Math.PI / 180) * (double)0.5;
			double hz = z * (double)(Math.PI / 180) * (double)0.5;
			doubleQ qx = new doubleQ(Math.Sin(hx), 0, 0, Math.Cos(hx));
			doubleQ qy = new doubleQ(0, Math.Sin(hy), 0, Math.Cos(hy));
			doubleQ qz = new doubleQ(0, 0, Math.Sin(hz), Math.Cos(hz));
			return qy * qx * qz;
		}

		public static doubleQ Euler(in double3 angles) => Euler(angles.x, angles.y, angles.z);

		/// <summary>
		/// Turns the forward axis (z) onto the given direction, with y as close to up as it can be.
		/// A zero direction gives the identity.
		/// </summary>
		public static doubleQ LookRotation(in double3 forward, in double3 up)
		{
			double3 f = forward.Normalized;
			if (f == double3.Zero)
			{
				return Identity;
			}
			double3 r = MathX.Cross(up, f);
			if (r.SqrMagnitude < (double)1e-12)
			{
				// Up is parallel to forward: any right angle to it will do.
				r = MathX.Cross(Math.Abs(f.x) < (double)0.9 ? double3.Right : double3.Up, f);
			}
			r = r.Normalized;
			double3 u = MathX.Cross(f, r);
			return FromBasis(r, u, f);
		}

		public static doubleQ LookRotation(in double3 forward) => LookRotation(forward, double3.Up);

		/// <summary>The shortest rotation that turns the direction from onto the direction to.</summary>
		public static doubleQ FromToRotation(in double3 from, in double3 to)
		{
			double3 a = from.Normalized;
			double3 b = to.Normalized;
			double dot = MathX.Dot(a, b);
			if (dot < (double)(-0.999999))
			{
				// Opposite directions: half a turn around any axis at a right angle to them.
				double3 axis = MathX.Cross(double3.Right, a);
				if (axis.SqrMagnitude < (double)1e-6)
				{
					axis = MathX.Cross(double3.Up, a);
				}
				axis = axis.Normalized;
				return new doubleQ(axis.x, axis.y, axis.z, 0);
			}
			double3 c = MathX.Cross(a, b);
			return new doubleQ(c.x, c.y, c.z, 1 + dot).Normalized;
		}

		/// <summary>The rotation that takes the orientation from to the orientation to (to * from^-1).</summary>
		public static doubleQ FromToRotation(in doubleQ from, in doubleQ to) => to * from.Inverted;

		public static doubleQ Multiply(in doubleQ a, in doubleQ b) => a * b;

		/// <summary>The rotation whose local axes are the given unit right, up and forward vectors.</summary>
		public static doubleQ FromBasis(in double3 right, in double3 up, in double3 forward)
		{
			double trace = right.x + up.y + forward.z;
			if (trace > 0)
			{
				double s = Math.Sqrt(trace + 1) * 2;
				return new doubleQ((up.z - forward.y) / s, (forward.x - right.z) / s, (right.y - up.x) / s, s / 4).Normalized;
			}
			if (right.x > up.y && right.x > forward.z)
			{
				double s = Math.Sqrt(1 + right.x - up.y - forward.z) * 2;
				return new doubleQ(s / 4, (up.x + right.y) / s, (forward.x + right.z) / s, (up.z - forward.y) / s).Normalized;
			}
			if (up.y > forward.z)
			{
				double s = Math.Sqrt(1 + up.y - right.x - forward.z) * 2;
				return new doubleQ((up.x + right.y) / s, s / 4, (forward.y + up.z) / s, (forward.x - right.z) / s).Normalized;
			}
			double s2 = Math.Sqrt(1 + forward.z - right.x - up.y) * 2;
			return new doubleQ((forward.x + right.z) / s2, (forward.y + up.z) / s2, s2 / 4, (right.y - up.x) / s2).Normalized;
		}

		/// <summary>Applies b first, then a.</summary>
		public static doubleQ operator *(in doubleQ a, in doubleQ b)
		{
			return new doubleQ(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>Rotates the vector.</summary>
		public static double3 operator *(in doubleQ q, in double3 v)
		{
			double3 u = new double3(q.x, q.y, q.z);
			double3 t = 2 * MathX.Cross(u, v);
			return v + q.w * t + MathX.Cross(u, t);
		}

		public static bool operator ==(in doubleQ a, in doubleQ b) => a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		public static bool operator !=(in doubleQ a, in doubleQ b) => !(a == b);

		public static explicit operator doubleQ(in double4 v) => new doubleQ(v.x, v.y, v.z, v.w);
		public static explicit operator double4(in doubleQ q) => new double4(q.x, q.y, q.z, q.w);

		public static implicit operator doubleQ(in floatQ q) => new doubleQ(q.x, q.y, q.z, q.w);
		public static explicit operator floatQ(in doubleQ q) => new floatQ((float)q.x, (float)q.y, (float)q.z, (float)q.w);

		public bool Equals(doubleQ other) => this == other;

		public override bool Equals(object obj) => obj is doubleQ other && this == other;

		public override int GetHashCode() => HashCode.Combine(x, y, z, w);

		public override string ToString() => $"[{x}; {y}; {z}; {w}]";
	}
}
