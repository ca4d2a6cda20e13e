// Replacement for Elements.Core: MathX (scalar functions, written out for each number type).
using System;

namespace Elements.Core
{
	public static partial class MathX
	{
		public static float Lerp(this float a, float b, float t) => a + (b - a) * Clamp01(t);

		public static float LerpUnclamped(this float a, float b, float t) => a + (b - a) * t;

		/// <summary>Where value lies between a and b, clamped to 0..1; 0 when a equals b.</summary>
		public static float InverseLerp(this float a, float b, float value) => a == b ? 0 : Clamp01((value - a) / (b - a));

		public static float Clamp01(this float value) => value < 0 ? 0 : value > 1 ? 1 : value;

		/// <summary>Within epsilon of each other.</summary>
		public static bool Approximately(this float a, float b, float epsilon = (float)1e-6) => MathF.Abs(a - b) <= epsilon;

		/// <summary>Neither NaN nor infinite.</summary>
		public static bool IsValid(this float value) => float.IsFinite(value);

		/// <summary>The value, or the fallback when it is NaN or infinite.</summary>
		public static float FilterInvalid(this float value, float fallback = 0) => float.IsFinite(value) ? value : fallback;

		/// <summary>Wraps the value into 0..length.</summary>
		public static float Repeat(this float value, float length) => value - MathF.Floor(value / length) * length;

		public static float Repeat01(this float value) => Repeat(value, 1);

		/// <summary>Goes from 0 up to length and back down as the value grows.</summary>
		public static float PingPong(this float value, float length) => length - MathF.Abs(Repeat(value, length * 2) - length);

		public static float Floor(this float value) => MathF.Floor(value);

		public static float Ceil(this float value) => MathF.Ceiling(value);

		public static float Round(this float value) => MathF.Round(value);

		public static int FloorToInt(this float value) => (int)MathF.Floor(value);

		public static int CeilToInt(this float value) => (int)MathF.Ceiling(value);

		public static int RoundToInt(this float value) => (int)MathF.Round(value);

		public static float Sqrt(this float value) => MathF.Sqrt(value);

		public static float Pow(this float value, float power) => MathF.Pow(value, power);

		public static float Exp(this float value) => MathF.Exp(value);

		public static float Log(this float value) => MathF.Log(value);

		public static float Log(this float value, float newBase) => MathF.Log(value, newBase);

		public static float Log10(this float value) => MathF.Log10(value);

		public static float Sin(this float radians) => MathF.Sin(radians);

		public static float Cos(this float radians) => MathF.Cos(radians);

		public static float Tan(this float radians) => MathF.Tan(radians);

		public static float Asin(this float value) => MathF.Asin(value);

		public static float Acos(this float value) => MathF.Acos(value);

		public static float Atan(this float value) => MathF.Atan(value);

		public static float Atan2(this float y, float x) => MathF.Atan2(y, x);

		public static float Sign(this float value) => value > 0 ? 1 : value < 0 ? -1 : 0;

		/// <summary>Hermite ease between 0 and 1 (3t^2 - 2t^3).</summary>
		public static float SmoothStep(this float t)
		{
			t = Clamp01(t);
			return t * t * (3 - 2 * t);
		}

		/// <summary>Eases t from edge0 to edge1 with the Hermite curve.</summary>
		public static float SmoothStep(this float edge0, float edge1, float value) => SmoothStep(InverseLerp(edge0, edge1, value));

		/// <summary>Smoother ease between 0 and 1 (6t^5 - 15t^4 + 10t^3).</summary>
		public static float SmootherStep(this float t)
		{
			t = Clamp01(t);
			return t * t * t * (t * (t * 6 - 15) + 10);
		}

		/// <summary>Moves current toward target by at most maxDelta, never past it.</summary>
		public static float ConstantLerp(this float current, float target, float maxDelta)
		{
			if (MathF.Abs(target - current) <= maxDelta)
			{
				return target;
			}
			return current + MathF.Sign(target - current) * maxDelta;
		}

		/// <summary>Two-stage smoothing: the intermediate value follows the target, the result follows the intermediate value.</summary>
		public static float SmoothLerp(this float current, float target, ref float intermediate, float lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}

		/// <summary>Limits the size of the value to max, and raises a non-zero value to at least min, keeping its sign.</summary>
		public static float ClampMagnitude(this float value, float max, float min = 0)
		{
			float magnitude = MathF.Abs(value);
			if (magnitude > max)
			{
				return MathF.Sign(value) * max;
			}
			if (magnitude < min && value != 0)
			{
				return MathF.Sign(value) * min;
			}
			return value;
		}

		/// <summary>The shortest signed difference between two angles in degrees, in -180..180.</summary>
		public static float DeltaAngle(this float current, float target)
		{
			float delta = Repeat(target - current, 360);
			return delta > 180 ? delta - 360 : delta;
		}

		/// <summary>Maps the value from the range from0..from1 onto to0..to1 (unclamped).</summary>
		public static float Remap(this float value, float from0, float from1, float to0, float to1) => LerpUnclamped(to0, to1, from0 == from1 ? 0 : (value - from0) / (from1 - from0));

		/// <summary>Values whose magnitude is under the deadzone give 0; the rest is rescaled to start from 0.</summary>
		public static float Deadzone(this float value, float deadzone)
		{
			float magnitude = MathF.Abs(value);
			if (magnitude <= deadzone)
			{
				return 0;
			}
			return MathF.Sign(value) * MathF.Min(1, (magnitude - deadzone) / (1 - deadzone));
		}

		/// <summary>Moves progress toward 1 (or toward 0 when increase is false) by delta, staying in 0..1.</summary>
		public static float Progress01(this float progress, float delta, bool increase = true) => Clamp01(increase ? progress + delta : progress - delta);

		public static float Average(this float a, float b) => (a + b) / 2;

		public static float Average(this float a, float b, float c) => (a + b + c) / 3;

		/// <summary>The form the face drivers call, with both values by reference.</summary>
		public static float Average(ref float a, ref float b) => (a + b) / 2;

		/// <summary>Maps -1..1 onto 0..1.</summary>
		public static float Pack(this in float value) => value * (float)0.5 + (float)0.5;

		/// <summary>Maps 0..1 onto -1..1.</summary>
		public static float Unpack(this in float value) => value * 2 - 1;

		/// <summary>Rounds to the given number of decimal places.</summary>
		public static float LimitDecimalPlaces(this float value, int places) => (float)Math.Round(value, Math.Clamp(places, 0, 15));

		/// <summary>Spring-damper smoothing toward the target (critically damped), never overshooting it.</summary>
		public static float SmoothDamp(this float current, float target, ref float velocity, float smoothTime, float maxSpeed, float deltaTime)
		{
			smoothTime = MathF.Max((float)0.0001, smoothTime);
			float omega = 2 / smoothTime;
			float x = omega * deltaTime;
			float exp = 1 / (1 + x + (float)0.48 * x * x + (float)0.235 * x * x * x);
			float maxChange = maxSpeed * smoothTime;
			float change = Clamp(current - target, -maxChange, maxChange);
			float temp = (velocity + omega * change) * deltaTime;
			velocity = (velocity - omega * temp) * exp;
			float result = current - change + (change + temp) * exp;
			if (target - current > 0 == result > target)
			{
				result = target;
				velocity = 0;
			}
			return result;
		}

		public static double Lerp(this double a, double b, double t) => a + (b - a) * Clamp01(t);

		public static double LerpUnclamped(this double a, double b, double t) => a + (b - a) * t;

		/// <summary>Where value lies between a and b, clamped to 0..1; 0 when a equals b.</summary>
		public static double InverseLerp(this double a, double b, double value) => a == b ? 0 : Clamp01((value - a) / (b - a));

		public static double Clamp01(this double value) => value < 0 ? 0 : value > 1 ? 1 : value;

		/// <summary>Within epsilon of each other.</summary>
		public static bool Approximately(this double a, double b, double epsilon = (double)1e-6) => Math.Abs(a - b) <= epsilon;

		/// <summary>Whether the value lies within min and max, both included.</summary>
		public static bool IsBetween(this double value, double min, double max) => value >= min && value <= max;

		/// <summary>Neither NaN nor infinite.</summary>
		public static bool IsValid(this double value) => double.IsFinite(value);

		/// <summary>The value, or the fallback when it is NaN or infinite.</summary>
		public static double FilterInvalid(this double value, double fallback = 0) => double.IsFinite(value) ? value : fallback;

		/// <summary>Wraps the value into 0..length.</summary>
		public static double Repeat(this double value, double length) => value - Math.Floor(value / length) * length;

		public static double Repeat01(this double value) => Repeat(value, 1);

		/// <summary>Goes from 0 up to length and back down as the value grows.</summary>
		public static double PingPong(this double value, double length) => length - Math.Abs(Repeat(value, length * 2) - length);

		public static double Floor(this double value) => Math.Floor(value);

		/// <summary>The part above the floor: 2.25 gives 0.25, -0.25 gives 0.75.</summary>
		public static float Frac(this float value) => value - MathF.Floor(value);

		public static double Frac(this double value) => value - Math.Floor(value);

		public static double Ceil(this double value) => Math.Ceiling(value);

		public static double Round(this double value) => Math.Round(value);

		public static int FloorToInt(this double value) => (int)Math.Floor(value);

		public static int CeilToInt(this double value) => (int)Math.Ceiling(value);

		public static int RoundToInt(this double value) => (int)Math.Round(value);

		public static double Sqrt(this double value) => Math.Sqrt(value);

		public static double Pow(this double value, double power) => Math.Pow(value, power);

		public static double Exp(this double value) => Math.Exp(value);

		public static double Log(this double value) => Math.Log(value);

		public static double Log(this double value, double newBase) => Math.Log(value, newBase);

		public static double Log10(this double value) => Math.Log10(value);

		public static double Sin(this double radians) => Math.Sin(radians);

		public static double Cos(this double radians) => Math.Cos(radians);

		public static double Tan(this double radians) => Math.Tan(radians);

		public static double Asin(this double value) => Math.Asin(value);

		public static double Acos(this double value) => Math.Acos(value);

		public static double Atan(this double value) => Math.Atan(value);

		public static double Atan2(this double y, double x) => Math.Atan2(y, x);

		public static double Sign(this double value) => value > 0 ? 1 : value < 0 ? -1 : 0;

		/// <summary>Hermite ease between 0 and 1 (3t^2 - 2t^3).</summary>
		public static double SmoothStep(this double t)
		{
			t = Clamp01(t);
			return t * t * (3 - 2 * t);
		}

		/// <summary>Eases t from edge0 to edge1 with the Hermite curve.</summary>
		public static double SmoothStep(this double edge0, double edge1, double value) => SmoothStep(InverseLerp(edge0, edge1, value));

		/// <summary>Smoother ease between 0 and 1 (6t^5 - 15t^4 + 10t^3).</summary>
		public static double SmootherStep(this double t)
		{
			t = Clamp01(t);
			return t * t * t * (t * (t * 6 - 15) + 10);
		}

		/// <summary>Moves current toward target by at most maxDelta, never past it.</summary>
		public static double ConstantLerp(this double current, double target, double maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta)
			{
				return target;
			}
			return current + Math.Sign(target - current) * maxDelta;
		}

		/// <summary>Two-stage smoothing: the intermediate value follows the target, the result follows the intermediate value.</summary>
		public static double SmoothLerp(this double current, double target, ref double intermediate, double lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}

		/// <summary>Limits the size of the value to max, and raises a non-zero value to at least min, keeping its sign.</summary>
		public static double ClampMagnitude(this double value, double max, double min = 0)
		{
			double magnitude = Math.Abs(value);
			if (magnitude > max)
			{
				return Math.Sign(value) * max;
			}
			if (magnitude < min && value != 0)
			{
				return Math.Sign(value) * min;
			}
			return value;
		}

		/// <summary>The shortest signed difference between two angles in degrees, in -180..180.</summary>
		public static double DeltaAngle(this double current, double target)
		{
			double delta = Repeat(target - current, 360);
			return delta > 180 ? delta - 360 : delta;
		}

		/// <summary>Maps the value from the range from0..from1 onto to0..to1 (unclamped).</summary>
		public static double Remap(this double value, double from0, double from1, double to0, double to1) => LerpUnclamped(to0, to1, from0 == from1 ? 0 : (value - from0) / (from1 - from0));

		/// <summary>Values whose magnitude is under the deadzone give 0; the rest is rescaled to start from 0.</summary>
		public static double Deadzone(this double value, double deadzone)
		{
			double magnitude = Math.Abs(value);
			if (magnitude <= deadzone)
			{
				return 0;
			}
			return Math.Sign(value) * Math.Min(1, (magnitude - deadzone) / (1 - deadzone));
		}

		/// <summary>Moves progress toward 1 (or toward 0 when increase is false) by delta, staying in 0..1.</summary>
		public static double Progress01(this double progress, double delta, bool increase = true) => Clamp01(increase ? progress + delta : progress - delta);

		public static double Average(this double a, double b) => (a + b) / 2;

		public static double Average(this double a, double b, double c) => (a + b + c) / 3;

		/// <summary>Maps -1..1 onto 0..1.</summary>
		public static double Pack(this in double value) => value * (double)0.5 + (double)0.5;

		/// <summary>Maps 0..1 onto -1..1.</summary>
		public static double Unpack(this in double value) => value * 2 - 1;

		/// <summary>Rounds to the given number of decimal places.</summary>
		public static double LimitDecimalPlaces(this double value, int places) => (double)Math.Round(value, Math.Clamp(places, 0, 15));

		/// <summary>Spring-damper smoothing toward the target (critically damped), never overshooting it.</summary>
		public static double SmoothDamp(this double current, double target, ref double velocity, double smoothTime, double maxSpeed, double deltaTime)
		{
			smoothTime = Math.Max((double)0.0001, smoothTime);
			double omega = 2 / smoothTime;
			double x = omega * deltaTime;
			double exp = 1 / (1 + x + (double)0.48 * x * x + (double)0.235 * x * x * x);
			double maxChange = maxSpeed * smoothTime;
			double change = Clamp(current - target, -maxChange, maxChange);
			double temp = (velocity + omega * change) * deltaTime;
			velocity = (velocity - omega * temp) * exp;
			double result = current - change + (change + temp) * exp;
			if (target - current > 0 == result > target)
			{
				result = target;
				velocity = 0;
			}
			return result;
		}

		public static byte Min(this byte a, byte b) => a < b ? a : b;

		public static byte Max(this byte a, byte b) => a > b ? a : b;

		public static byte Min(this byte a, byte b, byte c) => Min(Min(a, b), c);

		public static byte Max(this byte a, byte b, byte c) => Max(Max(a, b), c);

		public static byte Clamp(this byte value, byte min, byte max) => value < min ? min : value > max ? max : value;

		public static sbyte Min(this sbyte a, sbyte b) => a < b ? a : b;

		public static sbyte Max(this sbyte a, sbyte b) => a > b ? a : b;

		public static sbyte Min(this sbyte a, sbyte b, sbyte c) => Min(Min(a, b), c);

		public static sbyte Max(this sbyte a, sbyte b, sbyte c) => Max(Max(a, b), c);

		public static sbyte Clamp(this sbyte value, sbyte min, sbyte max) => value < min ? min : value > max ? max : value;

		public static sbyte Abs(this sbyte value) => value < 0 ? (sbyte)(-value) : value;

		public static short Min(this short a, short b) => a < b ? a : b;

		public static short Max(this short a, short b) => a > b ? a : b;

		public static short Min(this short a, short b, short c) => Min(Min(a, b), c);

		public static short Max(this short a, short b, short c) => Max(Max(a, b), c);

		public static short Clamp(this short value, short min, short max) => value < min ? min : value > max ? max : value;

		public static short Abs(this short value) => value < 0 ? (short)(-value) : value;

		public static ushort Min(this ushort a, ushort b) => a < b ? a : b;

		public static ushort Max(this ushort a, ushort b) => a > b ? a : b;

		public static ushort Min(this ushort a, ushort b, ushort c) => Min(Min(a, b), c);

		public static ushort Max(this ushort a, ushort b, ushort c) => Max(Max(a, b), c);

		public static ushort Clamp(this ushort value, ushort min, ushort max) => value < min ? min : value > max ? max : value;

		public static int Min(this int a, int b) => a < b ? a : b;

		public static int Max(this int a, int b) => a > b ? a : b;

		public static int Min(this int a, int b, int c) => Min(Min(a, b), c);

		public static int Max(this int a, int b, int c) => Max(Max(a, b), c);

		public static int Clamp(this int value, int min, int max) => value < min ? min : value > max ? max : value;

		public static int Abs(this int value) => value < 0 ? (int)(-value) : value;

		public static uint Min(this uint a, uint b) => a < b ? a : b;

		public static uint Max(this uint a, uint b) => a > b ? a : b;

		public static uint Min(this uint a, uint b, uint c) => Min(Min(a, b), c);

		public static uint Max(this uint a, uint b, uint c) => Max(Max(a, b), c);

		public static uint Clamp(this uint value, uint min, uint max) => value < min ? min : value > max ? max : value;

		public static long Min(this long a, long b) => a < b ? a : b;

		public static long Max(this long a, long b) => a > b ? a : b;

		public static long Min(this long a, long b, long c) => Min(Min(a, b), c);

		public static long Max(this long a, long b, long c) => Max(Max(a, b), c);

		public static long Clamp(this long value, long min, long max) => value < min ? min : value > max ? max : value;

		public static long Abs(this long value) => value < 0 ? (long)(-value) : value;

		public static ulong Min(this ulong a, ulong b) => a < b ? a : b;

		public static ulong Max(this ulong a, ulong b) => a > b ? a : b;

		public static ulong Min(this ulong a, ulong b, ulong c) => Min(Min(a, b), c);

		public static ulong Max(this ulong a, ulong b, ulong c) => Max(Max(a, b), c);

		public static ulong Clamp(this ulong value, ulong min, ulong max) => value < min ? min : value > max ? max : value;

		public static float Min(this float a, float b) => a < b ? a : b;

		public static float Max(this float a, float b) => a > b ? a : b;

		public static float Min(this float a, float b, float c) => Min(Min(a, b), c);

		public static float Max(this float a, float b, float c) => Max(Max(a, b), c);

		public static float Clamp(this float value, float min, float max) => value < min ? min : value > max ? max : value;

		public static float Abs(this float value) => value < 0 ? (float)(-value) : value;

		/// <summary>How far apart two numbers are.</summary>
		public static float Distance(this float a, float b) => Abs(a - b);

		public static double Min(this double a, double b) => a < b ? a : b;

		public static double Max(this double a, double b) => a > b ? a : b;

		public static double Min(this double a, double b, double c) => Min(Min(a, b), c);

		public static double Max(this double a, double b, double c) => Max(Max(a, b), c);

		public static double Clamp(this double value, double min, double max) => value < min ? min : value > max ? max : value;

		public static double Abs(this double value) => value < 0 ? (double)(-value) : value;

		/// <summary>Wraps the value into 0..length-1, also for negative values.</summary>
		public static int Repeat(this int value, int length) => (int)(((value % length) + length) % length);

		public static int Average(this int a, int b) => (int)((a + b) / 2);

		/// <summary>Wraps the value into 0..length-1, also for negative values.</summary>
		public static long Repeat(this long value, long length) => (long)(((value % length) + length) % length);

		public static long Average(this long a, long b) => (long)((a + b) / 2);
	}
}
