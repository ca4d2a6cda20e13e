// Replacement for Elements.Core: RandomX, random values from a shared generator.
using System;
using System.Text;
using Renderite.Shared;

namespace Elements.Core
{
	/// <summary>
	/// Random values from a thread-safe shared generator. Whole-number ranges leave out the maximum
	/// (Range(0, count) gives an index); float ranges run from min to max. Vector ranges pick each
	/// component on its own.
	/// </summary>
	public static class RandomX
	{
		private static Random Random => System.Random.Shared;

		/// <summary>A float in 0..1.</summary>
		public static float Value => Random.NextSingle();

		/// <summary>Any int.</summary>
		public static int Int => (int)(uint)Random.NextInt64(0, 1L << 32);

		/// <summary>True with the given probability (0..1).</summary>
		public static bool Chance(float probability) => Random.NextSingle() < probability;

		/// <summary>A random opaque sRGB color.</summary>
		public static colorX RGB => new colorX(Value, Value, Value, 1f, ColorProfile.sRGB);

		/// <summary>A random fully saturated, full value hue.</summary>
		public static colorX Hue => new colorX(ColorHSV.Hue(Value), ColorProfile.sRGB);

		/// <summary>A string of the given length made of the given characters.</summary>
		public static string String(string characters, int length)
		{
			StringBuilder str = new StringBuilder(length);
			for (int i = 0; i < length; i++)
			{
				str.Append(characters[Random.Next(characters.Length)]);
			}
			return str.ToString();
		}

		public static byte[] Bytes(int count)
		{
			byte[] data = new byte[count];
			Random.NextBytes(data);
			return data;
		}

		public static float Range(float min, float max) => min + (max - min) * Random.NextSingle();

		public static double Range(double min, double max) => min + (max - min) * Random.NextDouble();

		public static ulong Range(ulong min, ulong max)
		{
			if (max <= min)
			{
				return min;
			}
			ulong span = max - min;
			ulong value = ((ulong)(uint)Random.Next() << 33) ^ ((ulong)(uint)Random.Next() << 11) ^ (uint)Random.Next();
			return min + value % span;
		}

		public static byte Range(byte min, byte max) => max <= min ? min : (byte)Random.NextInt64(min, max);

		public static sbyte Range(sbyte min, sbyte max) => max <= min ? min : (sbyte)Random.NextInt64(min, max);

		public static short Range(short min, short max) => max <= min ? min : (short)Random.NextInt64(min, max);

		public static ushort Range(ushort min, ushort max) => max <= min ? min : (ushort)Random.NextInt64(min, max);

		public static int Range(int min, int max) => max <= min ? min : (int)Random.NextInt64(min, max);

		public static uint Range(uint min, uint max) => max <= min ? min : (uint)Random.NextInt64(min, max);

		public static long Range(long min, long max) => max <= min ? min : (long)Random.NextInt64(min, max);

		public static byte2 Range(in byte2 min, in byte2 max) => new byte2(Range(min.x, max.x), Range(min.y, max.y));

		public static byte3 Range(in byte3 min, in byte3 max) => new byte3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static byte4 Range(in byte4 min, in byte4 max) => new byte4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static sbyte2 Range(in sbyte2 min, in sbyte2 max) => new sbyte2(Range(min.x, max.x), Range(min.y, max.y));

		public static sbyte3 Range(in sbyte3 min, in sbyte3 max) => new sbyte3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static sbyte4 Range(in sbyte4 min, in sbyte4 max) => new sbyte4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static short2 Range(in short2 min, in short2 max) => new short2(Range(min.x, max.x), Range(min.y, max.y));

		public static short3 Range(in short3 min, in short3 max) => new short3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static short4 Range(in short4 min, in short4 max) => new short4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static ushort2 Range(in ushort2 min, in ushort2 max) => new ushort2(Range(min.x, max.x), Range(min.y, max.y));

		public static ushort3 Range(in ushort3 min, in ushort3 max) => new ushort3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static ushort4 Range(in ushort4 min, in ushort4 max) => new ushort4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static int2 Range(in int2 min, in int2 max) => new int2(Range(min.x, max.x), Range(min.y, max.y));

		public static int3 Range(in int3 min, in int3 max) => new int3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static int4 Range(in int4 min, in int4 max) => new int4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static uint2 Range(in uint2 min, in uint2 max) => new uint2(Range(min.x, max.x), Range(min.y, max.y));

		public static uint3 Range(in uint3 min, in uint3 max) => new uint3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static uint4 Range(in uint4 min, in uint4 max) => new uint4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static long2 Range(in long2 min, in long2 max) => new long2(Range(min.x, max.x), Range(min.y, max.y));

		public static long3 Range(in long3 min, in long3 max) => new long3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static long4 Range(in long4 min, in long4 max) => new long4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static ulong2 Range(in ulong2 min, in ulong2 max) => new ulong2(Range(min.x, max.x), Range(min.y, max.y));

		public static ulong3 Range(in ulong3 min, in ulong3 max) => new ulong3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static ulong4 Range(in ulong4 min, in ulong4 max) => new ulong4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static float2 Range(in float2 min, in float2 max) => new float2(Range(min.x, max.x), Range(min.y, max.y));

		public static float3 Range(in float3 min, in float3 max) => new float3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static float4 Range(in float4 min, in float4 max) => new float4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		public static double2 Range(in double2 min, in double2 max) => new double2(Range(min.x, max.x), Range(min.y, max.y));

		public static double3 Range(in double3 min, in double3 max) => new double3(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z));

		public static double4 Range(in double4 min, in double4 max) => new double4(Range(min.x, max.x), Range(min.y, max.y), Range(min.z, max.z), Range(min.w, max.w));

		/// <summary>
		/// An element picked with a chance proportional to its weight (negative weights count as
		/// 0); with no positive weight, any element evenly. Default for an empty list.
		/// </summary>
		public static T GetRandomWithWeight<T>(this System.Collections.Generic.IReadOnlyList<T> list, Func<T, float> weight)
		{
			if (list.Count == 0)
				return default;
			float total = 0f;
			for (int i = 0; i < list.Count; i++)
				total += MathF.Max(0f, weight(list[i]));
			if (total <= 0f)
				return list[Random.Next(list.Count)];
			float pick = Value * total;
			for (int i = 0; i < list.Count; i++)
			{
				float w = MathF.Max(0f, weight(list[i]));
				if (pick < w)
					return list[i];
				pick -= w;
			}
			return list[list.Count - 1];
		}
	}
}
