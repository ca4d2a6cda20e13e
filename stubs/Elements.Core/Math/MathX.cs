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

		/// <summary>The rotation raised to a power: the same axis, the angle times the power.</summary>
		public static floatQ Pow(this in floatQ q, float power) => SlerpUnclamped(floatQ.Identity, q, power);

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

		/// <summary>Like Slerp: the direction turns along the arc while the length blends linearly.</summary>
		public static float3 SlerpWithMagnitude(in float3 a, in float3 b, float t) => Slerp(a, b, t);

		public static colorX Lerp(in colorX a, in colorX b, float t) => colorX.Lerp(a, b, t);

		public static colorX LerpUnclamped(in colorX a, in colorX b, float t) => colorX.LerpUnclamped(a, b, t);

		public static color Lerp(in color a, in color b, float t) => a + (b - a) * Clamp01(t);

		/// <summary>The value while the mask is on, otherwise 0.</summary>
		public static float Mask(float value, bool mask) => mask ? value : 0f;

		public static bool IsOdd(int value) => (value & 1) != 0;

		public static int GreatestCommonDivisor(int a, int b)
		{
			a = Math.Abs(a);
			b = Math.Abs(b);
			while (b != 0)
			{
				(a, b) = (b, a % b);
			}
			return a;
		}

		public static int LeastCommonMultiple(int a, int b) => a == 0 || b == 0 ? 0 : Math.Abs(a / GreatestCommonDivisor(a, b) * b);

		/// <summary>The smallest multiple of the given step that is not below the value.</summary>
		public static int AlignToNextMultiple(int value, int multiple) => (value + multiple - 1) / multiple * multiple;

		/// <summary>The power of two closest to the value (ties go up); 1 for values below 1.</summary>
		public static int NearestPowerOfTwo(int value)
		{
			if (value <= 1)
			{
				return 1;
			}
			int upper = 1;
			while (upper < value && upper < (1 << 30))
			{
				upper <<= 1;
			}
			int lower = upper >> 1;
			return value - lower < upper - value ? lower : upper;
		}

		/// <summary>The horizontal field of view (degrees) for a vertical one and a width / height aspect ratio.</summary>
		public static float HorizontalFOVFromVerical(float verticalFov, float aspectRatio) => 2f * MathF.Atan(MathF.Tan(verticalFov * Deg2Rad * 0.5f) * aspectRatio) * Rad2Deg;

		/// <summary>Turns the vector counterclockwise by the angle in radians.</summary>
		public static float2 RotateRad(in float2 v, float radians)
		{
			float sin = MathF.Sin(radians);
			float cos = MathF.Cos(radians);
			return new float2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
		}

		/// <summary>Squeezes 0..1 into 0..1-gap, leaving a gap before 1 so that both ends are never hit.</summary>
		public static float Gap01(float value, float gap) => value * (1f - Clamp01(gap));

		/// <summary>Sine ease out: sin(t * pi / 2) for t in 0..1.</summary>
		public static float SinShape(float t) => MathF.Sin(Clamp01(t) * PI * 0.5f);

		/// <summary>Cosine ease in: 1 - cos(t * pi / 2) for t in 0..1.</summary>
		public static float CosShape(float t) => 1f - MathF.Cos(Clamp01(t) * PI * 0.5f);

		/// <summary>
		/// Goes from 0 to 1 like a sine ease out, but overshoots 1 by up to the bounce fraction in
		/// the middle and settles back on 1 at the end.
		/// </summary>
		public static float BounceLerp01(float t, float bounce)
		{
			t = Clamp01(t);
			return MathF.Sin(t * PI * 0.5f) * (1f + bounce * MathF.Sin(t * PI));
		}

		/// <summary>
		/// The UV box of a cell in an atlas grid. Cells count from the top left, row by row, so cell 0
		/// spans the top-left corner (v near 1).
		/// </summary>
		public static BoundingBox2D AtlasElementUV(in int2 gridSize, int index)
		{
			int x = index % gridSize.x;
			int y = index / gridSize.x;
			float2 size = new float2(1f / gridSize.x, 1f / gridSize.y);
			float2 min = new float2(x * size.x, 1f - (y + 1) * size.y);
			return new BoundingBox2D(min, min + size);
		}

		/// <summary>Barycentric weights of the point in the triangle a, b, c (they sum to 1).</summary>
		public static float3 BarycentricCoord(ref float2 point, ref float2 a, ref float2 b, ref float2 c)
		{
			float2 v0 = b - a;
			float2 v1 = c - a;
			float2 v2 = point - a;
			float denominator = v0.x * v1.y - v1.x * v0.y;
			if (denominator == 0f)
			{
				return new float3(1f, 0f, 0f);
			}
			float v = (v2.x * v1.y - v1.x * v2.y) / denominator;
			float w = (v0.x * v2.y - v2.x * v0.y) / denominator;
			return new float3(1f - v - w, v, w);
		}

		/// <summary>The point with the given barycentric weights in the triangle a, b, c.</summary>
		public static float2 BarycentricToCartesian(ref float3 weights, in float2 a, in float2 b, in float2 c) => a * weights.x + b * weights.y + c * weights.z;

		/// <summary>The point on the infinite line through a and b closest to the point.</summary>
		public static float3 ClosestPointOnLine(ref float3 a, ref float3 b, ref float3 point) => a + Project(point - a, b - a);

		/// <summary>
		/// The closest points of two infinite lines (origin and direction each); false when they are
		/// parallel.
		/// </summary>
		public static bool ClosestPointsBetweenLines(in float3 originA, in float3 directionA, in float3 originB, in float3 directionB, out float3 closestA, out float3 closestB)
		{
			float a = Dot(directionA, directionA);
			float b = Dot(directionA, directionB);
			float e = Dot(directionB, directionB);
			float d = a * e - b * b;
			if (MathF.Abs(d) < 1e-9f)
			{
				closestA = originA;
				closestB = originB;
				return false;
			}
			float3 r = originA - originB;
			float c = Dot(directionA, r);
			float f = Dot(directionB, r);
			float s = (b * f - c * e) / d;
			float t = (a * f - b * c) / d;
			closestA = originA + directionA * s;
			closestB = originB + directionB * t;
			return true;
		}

		/// <summary>The point in (or on) the rotated box of the given size around the center closest to the point.</summary>
		public static float3 ClosestPointOnBox(in float3 point, in float3 center, in floatQ rotation, in float3 size)
		{
			float3 local = rotation.Inverted * (point - center);
			float3 half = size * 0.5f;
			return center + rotation * Clamp(local, -half, half);
		}

		/// <summary>
		/// The point on the surface of a cone (base disc centered at position, apex height along the
		/// rotation's up) closest to the point; isInside tells whether the point is within the cone.
		/// </summary>
		public static float3 ClosestPointOnConeSurface(in float3 position, in floatQ rotation, float height, float radius, in float3 point, out bool isInside)
		{
			float3 up = rotation * float3.Up;
			float3 offset = point - position;
			float axial = Dot(offset, up);
			float3 radialVector = offset - up * axial;
			float3 radialDirection = GetNormalized(radialVector, out float radial);
			if (radial <= 0f)
			{
				radialDirection = rotation * float3.Right;
			}
			isInside = axial >= 0f && axial <= height && radial <= radius * (1f - axial / height);
			// In the (radial, axial) plane the surface is the base segment (0,0)-(r,0) and the
			// slanted side (r,0)-(0,h).
			float2 p = new float2(radial, axial);
			float2 onBase = ClosestOnSegment(p, float2.Zero, new float2(radius, 0f));
			float2 onSide = ClosestOnSegment(p, new float2(radius, 0f), new float2(0f, height));
			float2 best = DistanceSqr(p, onBase) <= DistanceSqr(p, onSide) ? onBase : onSide;
			return position + radialDirection * best.x + up * best.y;
		}

		private static float2 ClosestOnSegment(in float2 p, in float2 a, in float2 b)
		{
			float2 ab = b - a;
			float sqr = ab.SqrMagnitude;
			float t = sqr <= 0f ? 0f : Clamp01(Dot(p - a, ab) / sqr);
			return a + ab * t;
		}

		/// <summary>
		/// Clips the segment to the part on the positive side of the plane through the origin that
		/// is at a right angle to the axis (0 x, 1 y, 2 z), or of all three planes when axis is -1.
		/// Returns false when nothing of the segment is left.
		/// </summary>
		public static bool ClipLineByAxisPlanes(ref float3 a, ref float3 b, int axis)
		{
			for (int i = 0; i < 3; i++)
			{
				if (axis >= 0 && i != axis)
				{
					continue;
				}
				float va = a[i];
				float vb = b[i];
				if (va < 0f && vb < 0f)
				{
					return false;
				}
				if (va < 0f || vb < 0f)
				{
					float3 cut = LerpUnclamped(a, b, va / (va - vb));
					if (va < 0f)
					{
						a = cut;
					}
					else
					{
						b = cut;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The value, or the fallback when any of its numbers is NaN or infinite. Works for the number,
		/// vector, quaternion and color types; other types are returned as they are.
		/// </summary>
		public static T FilterInvalid<T>(T value, T fallback)
		{
			bool valid = value switch
			{
				float f => float.IsFinite(f),
				double d => double.IsFinite(d),
				float2 v => IsValid(v),
				float3 v => IsValid(v),
				float4 v => IsValid(v),
				double2 v => IsValid(v),
				double3 v => IsValid(v),
				double4 v => IsValid(v),
				floatQ q => q.IsValid,
				doubleQ q => q.IsValid,
				color c => IsValid(c.rgba),
				colorX c => IsValid(c.rgba),
				_ => true
			};
			return valid ? value : fallback;
		}

		/// <summary>The rotation, or the identity when any of its numbers is NaN or infinite.</summary>
		public static floatQ FilterInvalid(this in floatQ value) => value.IsValid ? value : floatQ.Identity;

		/// <summary>One-dimensional simplex (gradient) noise, roughly in -1..1, smooth and repeating nowhere.</summary>
		public static float SimplexNoise(float x)
		{
			int i0 = (int)MathF.Floor(x);
			float x0 = x - i0;
			float x1 = x0 - 1f;
			float t0 = 1f - x0 * x0;
			float t1 = 1f - x1 * x1;
			t0 *= t0;
			t1 *= t1;
			float n0 = t0 * t0 * Gradient(Hash(i0), x0);
			float n1 = t1 * t1 * Gradient(Hash(i0 + 1), x1);
			return 0.395f * (n0 + n1);
		}

		/// <summary>Three-dimensional gradient noise, roughly in -1..1 and smooth: the corners of the
		/// unit cell around the point each give a hashed gradient, blended with a quintic fade.</summary>
		public static float SimplexNoise(in float3 p)
		{
			int x0 = (int)MathF.Floor(p.x), y0 = (int)MathF.Floor(p.y), z0 = (int)MathF.Floor(p.z);
			float fx = p.x - x0, fy = p.y - y0, fz = p.z - z0;
			float u = Fade(fx), v = Fade(fy), w = Fade(fz);
			float result = 0f;
			for (int corner = 0; corner < 8; corner++)
			{
				int cx = corner & 1, cy = (corner >> 1) & 1, cz = (corner >> 2) & 1;
				int h = Hash(x0 + cx + Hash(y0 + cy + Hash(z0 + cz))) & 15;
				float dx = fx - cx, dy = fy - cy, dz = fz - cz;
				// The 12 cube edge directions (4 repeated), as in Perlin's improved noise.
				float a = h < 8 ? dx : dy;
				float b = h < 4 ? dy : (h == 12 || h == 14 ? dx : dz);
				float g = ((h & 1) == 0 ? a : -a) + ((h & 2) == 0 ? b : -b);
				result += g * (cx == 1 ? u : 1f - u) * (cy == 1 ? v : 1f - v) * (cz == 1 ? w : 1f - w);
			}
			return result;
		}

		private static float Fade(float t) => t * t * t * (t * (t * 6f - 15f) + 10f);

		private static float Gradient(int hash, float x)
		{
			int h = hash & 15;
			float grad = 1f + (h & 7);
			return ((h & 8) != 0 ? -grad : grad) * x;
		}

		private static int Hash(int value)
		{
			uint h = (uint)value;
			h ^= h >> 16;
			h *= 0x7feb352d;
			h ^= h >> 15;
			h *= 0x846ca68b;
			h ^= h >> 16;
			return (int)(h & 0xFF);
		}
	}
}
