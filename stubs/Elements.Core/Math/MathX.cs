// Replacement for Elements.Core: MathX, the engine's math helpers (constants, geometry, rotations).
using System;

namespace Elements.Core
{
	/// <summary>
	/// Math helpers for the number, vector and quaternion types. The space is left-handed with y up
	/// and z forward; angles are in degrees unless a name says radians.
	/// </summary>
	public static partial class MathX
	{
		public const float PI = MathF.PI;
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;

		public static float3 Cross(in float3 a, in float3 b) => new float3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static double3 Cross(in double3 a, in double3 b) => new double3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		/// <summary>The angle between two directions in degrees (0..180).</summary>
		public static float Angle(in float3 a, in float3 b)
		{
			float denominator = MathF.Sqrt(a.SqrMagnitude * b.SqrMagnitude);
			if (denominator <= 0)
			{
				return 0;
			}
			return MathF.Acos(Clamp(Dot(a, b) / denominator, -1f, 1f)) * Rad2Deg;
		}

		/// <summary>The angle of the rotation that takes a to b, in degrees (0..180).</summary>
		public static float Angle(in floatQ a, in floatQ b)
		{
			float dot = MathF.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
			return 2f * MathF.Acos(Min(dot, 1f)) * Rad2Deg;
		}

		/// <summary>Spherical interpolation along the shorter arc, t clamped to 0..1.</summary>
		public static floatQ Slerp(in floatQ a, in floatQ b, float t) => SlerpUnclamped(a, b, Clamp01(t));

		public static floatQ SlerpUnclamped(in floatQ a, in floatQ b, float t)
		{
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			floatQ end = b;
			if (dot < 0f)
			{
				dot = -dot;
				end = new floatQ(-b.x, -b.y, -b.z, -b.w);
			}
			float wa;
			float wb;
			if (dot > 0.9995f)
			{
				// Nearly the same rotation: a straight blend is exact enough and avoids dividing by ~0.
				wa = 1f - t;
				wb = t;
			}
			else
			{
				float theta = MathF.Acos(dot);
				float sin = MathF.Sin(theta);
				wa = MathF.Sin((1f - t) * theta) / sin;
				wb = MathF.Sin(t * theta) / sin;
			}
			return new floatQ(a.x * wa + end.x * wb, a.y * wa + end.y * wb, a.z * wa + end.z * wb, a.w * wa + end.w * wb).Normalized;
		}

		/// <summary>Turns the direction a toward b by the fraction t of the angle between them.</summary>
		public static float3 Slerp(in float3 a, in float3 b, float t)
		{
			float ma = a.Magnitude;
			float mb = b.Magnitude;
			if (ma <= 0f || mb <= 0f)
			{
				return Lerp(a, b, t);
			}
			t = Clamp01(t);
			floatQ full = floatQ.FromToRotation(a, b);
			floatQ part = SlerpUnclamped(floatQ.Identity, full, t);
			return part * (a / ma) * LerpUnclamped(ma, mb, t);
		}

		/// <summary>Two-stage smoothing of a rotation, like SmoothLerp.</summary>
		public static floatQ SmoothSlerp(in floatQ current, in floatQ target, ref floatQ intermediate, float lerp)
		{
			intermediate = Slerp(intermediate, target, lerp);
			return Slerp(current, intermediate, lerp);
		}
	}
}
