// Replacement for Elements.Core: MathX (component-wise functions of the vector types).
using System;

namespace Elements.Core
{
	public static partial class MathX
	{
		// byte2
		public static byte2 Min(in byte2 a, in byte2 b) => new byte2(Min(a.x, b.x), Min(a.y, b.y));
		public static byte2 Max(in byte2 a, in byte2 b) => new byte2(Max(a.x, b.x), Max(a.y, b.y));
		public static byte2 Clamp(in byte2 v, in byte2 min, in byte2 max) => new byte2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static byte2 Clamp(in byte2 v, byte min, byte max) => new byte2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static byte MinComponent(in byte2 v) => Min(v.x, v.y);
		public static byte MaxComponent(in byte2 v) => Max(v.x, v.y);

		// byte3
		public static byte3 Min(in byte3 a, in byte3 b) => new byte3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static byte3 Max(in byte3 a, in byte3 b) => new byte3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static byte3 Clamp(in byte3 v, in byte3 min, in byte3 max) => new byte3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static byte3 Clamp(in byte3 v, byte min, byte max) => new byte3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static byte MinComponent(in byte3 v) => Min(Min(v.x, v.y), v.z);
		public static byte MaxComponent(in byte3 v) => Max(Max(v.x, v.y), v.z);

		// byte4
		public static byte4 Min(in byte4 a, in byte4 b) => new byte4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static byte4 Max(in byte4 a, in byte4 b) => new byte4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static byte4 Clamp(in byte4 v, in byte4 min, in byte4 max) => new byte4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static byte4 Clamp(in byte4 v, byte min, byte max) => new byte4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static byte MinComponent(in byte4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static byte MaxComponent(in byte4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);

		// sbyte2
		public static sbyte2 Min(in sbyte2 a, in sbyte2 b) => new sbyte2(Min(a.x, b.x), Min(a.y, b.y));
		public static sbyte2 Max(in sbyte2 a, in sbyte2 b) => new sbyte2(Max(a.x, b.x), Max(a.y, b.y));
		public static sbyte2 Clamp(in sbyte2 v, in sbyte2 min, in sbyte2 max) => new sbyte2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static sbyte2 Clamp(in sbyte2 v, sbyte min, sbyte max) => new sbyte2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static sbyte MinComponent(in sbyte2 v) => Min(v.x, v.y);
		public static sbyte MaxComponent(in sbyte2 v) => Max(v.x, v.y);
		public static sbyte2 Abs(in sbyte2 v) => new sbyte2(Abs(v.x), Abs(v.y));

		// sbyte3
		public static sbyte3 Min(in sbyte3 a, in sbyte3 b) => new sbyte3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static sbyte3 Max(in sbyte3 a, in sbyte3 b) => new sbyte3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static sbyte3 Clamp(in sbyte3 v, in sbyte3 min, in sbyte3 max) => new sbyte3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static sbyte3 Clamp(in sbyte3 v, sbyte min, sbyte max) => new sbyte3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static sbyte MinComponent(in sbyte3 v) => Min(Min(v.x, v.y), v.z);
		public static sbyte MaxComponent(in sbyte3 v) => Max(Max(v.x, v.y), v.z);
		public static sbyte3 Abs(in sbyte3 v) => new sbyte3(Abs(v.x), Abs(v.y), Abs(v.z));

		// sbyte4
		public static sbyte4 Min(in sbyte4 a, in sbyte4 b) => new sbyte4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static sbyte4 Max(in sbyte4 a, in sbyte4 b) => new sbyte4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static sbyte4 Clamp(in sbyte4 v, in sbyte4 min, in sbyte4 max) => new sbyte4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static sbyte4 Clamp(in sbyte4 v, sbyte min, sbyte max) => new sbyte4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static sbyte MinComponent(in sbyte4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static sbyte MaxComponent(in sbyte4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static sbyte4 Abs(in sbyte4 v) => new sbyte4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));

		// short2
		public static short2 Min(in short2 a, in short2 b) => new short2(Min(a.x, b.x), Min(a.y, b.y));
		public static short2 Max(in short2 a, in short2 b) => new short2(Max(a.x, b.x), Max(a.y, b.y));
		public static short2 Clamp(in short2 v, in short2 min, in short2 max) => new short2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static short2 Clamp(in short2 v, short min, short max) => new short2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static short MinComponent(in short2 v) => Min(v.x, v.y);
		public static short MaxComponent(in short2 v) => Max(v.x, v.y);
		public static short2 Abs(in short2 v) => new short2(Abs(v.x), Abs(v.y));

		// short3
		public static short3 Min(in short3 a, in short3 b) => new short3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static short3 Max(in short3 a, in short3 b) => new short3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static short3 Clamp(in short3 v, in short3 min, in short3 max) => new short3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static short3 Clamp(in short3 v, short min, short max) => new short3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static short MinComponent(in short3 v) => Min(Min(v.x, v.y), v.z);
		public static short MaxComponent(in short3 v) => Max(Max(v.x, v.y), v.z);
		public static short3 Abs(in short3 v) => new short3(Abs(v.x), Abs(v.y), Abs(v.z));

		// short4
		public static short4 Min(in short4 a, in short4 b) => new short4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static short4 Max(in short4 a, in short4 b) => new short4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static short4 Clamp(in short4 v, in short4 min, in short4 max) => new short4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static short4 Clamp(in short4 v, short min, short max) => new short4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static short MinComponent(in short4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static short MaxComponent(in short4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static short4 Abs(in short4 v) => new short4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));

		// ushort2
		public static ushort2 Min(in ushort2 a, in ushort2 b) => new ushort2(Min(a.x, b.x), Min(a.y, b.y));
		public static ushort2 Max(in ushort2 a, in ushort2 b) => new ushort2(Max(a.x, b.x), Max(a.y, b.y));
		public static ushort2 Clamp(in ushort2 v, in ushort2 min, in ushort2 max) => new ushort2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static ushort2 Clamp(in ushort2 v, ushort min, ushort max) => new ushort2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static ushort MinComponent(in ushort2 v) => Min(v.x, v.y);
		public static ushort MaxComponent(in ushort2 v) => Max(v.x, v.y);

		// ushort3
		public static ushort3 Min(in ushort3 a, in ushort3 b) => new ushort3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static ushort3 Max(in ushort3 a, in ushort3 b) => new ushort3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static ushort3 Clamp(in ushort3 v, in ushort3 min, in ushort3 max) => new ushort3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static ushort3 Clamp(in ushort3 v, ushort min, ushort max) => new ushort3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static ushort MinComponent(in ushort3 v) => Min(Min(v.x, v.y), v.z);
		public static ushort MaxComponent(in ushort3 v) => Max(Max(v.x, v.y), v.z);

		// ushort4
		public static ushort4 Min(in ushort4 a, in ushort4 b) => new ushort4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static ushort4 Max(in ushort4 a, in ushort4 b) => new ushort4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static ushort4 Clamp(in ushort4 v, in ushort4 min, in ushort4 max) => new ushort4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static ushort4 Clamp(in ushort4 v, ushort min, ushort max) => new ushort4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static ushort MinComponent(in ushort4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static ushort MaxComponent(in ushort4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);

		// int2
		public static int2 Min(in int2 a, in int2 b) => new int2(Min(a.x, b.x), Min(a.y, b.y));
		public static int2 Max(in int2 a, in int2 b) => new int2(Max(a.x, b.x), Max(a.y, b.y));
		public static int2 Clamp(in int2 v, in int2 min, in int2 max) => new int2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static int2 Clamp(in int2 v, int min, int max) => new int2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static int MinComponent(in int2 v) => Min(v.x, v.y);
		public static int MaxComponent(in int2 v) => Max(v.x, v.y);
		public static int2 Abs(in int2 v) => new int2(Abs(v.x), Abs(v.y));

		// int3
		public static int3 Min(in int3 a, in int3 b) => new int3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static int3 Max(in int3 a, in int3 b) => new int3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static int3 Clamp(in int3 v, in int3 min, in int3 max) => new int3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static int3 Clamp(in int3 v, int min, int max) => new int3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static int MinComponent(in int3 v) => Min(Min(v.x, v.y), v.z);
		public static int MaxComponent(in int3 v) => Max(Max(v.x, v.y), v.z);
		public static int3 Abs(in int3 v) => new int3(Abs(v.x), Abs(v.y), Abs(v.z));

		// int4
		public static int4 Min(in int4 a, in int4 b) => new int4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static int4 Max(in int4 a, in int4 b) => new int4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static int4 Clamp(in int4 v, in int4 min, in int4 max) => new int4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static int4 Clamp(in int4 v, int min, int max) => new int4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static int MinComponent(in int4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static int MaxComponent(in int4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static int4 Abs(in int4 v) => new int4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));

		// uint2
		public static uint2 Min(in uint2 a, in uint2 b) => new uint2(Min(a.x, b.x), Min(a.y, b.y));
		public static uint2 Max(in uint2 a, in uint2 b) => new uint2(Max(a.x, b.x), Max(a.y, b.y));
		public static uint2 Clamp(in uint2 v, in uint2 min, in uint2 max) => new uint2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static uint2 Clamp(in uint2 v, uint min, uint max) => new uint2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static uint MinComponent(in uint2 v) => Min(v.x, v.y);
		public static uint MaxComponent(in uint2 v) => Max(v.x, v.y);

		// uint3
		public static uint3 Min(in uint3 a, in uint3 b) => new uint3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static uint3 Max(in uint3 a, in uint3 b) => new uint3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static uint3 Clamp(in uint3 v, in uint3 min, in uint3 max) => new uint3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static uint3 Clamp(in uint3 v, uint min, uint max) => new uint3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static uint MinComponent(in uint3 v) => Min(Min(v.x, v.y), v.z);
		public static uint MaxComponent(in uint3 v) => Max(Max(v.x, v.y), v.z);

		// uint4
		public static uint4 Min(in uint4 a, in uint4 b) => new uint4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static uint4 Max(in uint4 a, in uint4 b) => new uint4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static uint4 Clamp(in uint4 v, in uint4 min, in uint4 max) => new uint4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static uint4 Clamp(in uint4 v, uint min, uint max) => new uint4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static uint MinComponent(in uint4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static uint MaxComponent(in uint4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);

		// long2
		public static long2 Min(in long2 a, in long2 b) => new long2(Min(a.x, b.x), Min(a.y, b.y));
		public static long2 Max(in long2 a, in long2 b) => new long2(Max(a.x, b.x), Max(a.y, b.y));
		public static long2 Clamp(in long2 v, in long2 min, in long2 max) => new long2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static long2 Clamp(in long2 v, long min, long max) => new long2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static long MinComponent(in long2 v) => Min(v.x, v.y);
		public static long MaxComponent(in long2 v) => Max(v.x, v.y);
		public static long2 Abs(in long2 v) => new long2(Abs(v.x), Abs(v.y));

		// long3
		public static long3 Min(in long3 a, in long3 b) => new long3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static long3 Max(in long3 a, in long3 b) => new long3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static long3 Clamp(in long3 v, in long3 min, in long3 max) => new long3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static long3 Clamp(in long3 v, long min, long max) => new long3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static long MinComponent(in long3 v) => Min(Min(v.x, v.y), v.z);
		public static long MaxComponent(in long3 v) => Max(Max(v.x, v.y), v.z);
		public static long3 Abs(in long3 v) => new long3(Abs(v.x), Abs(v.y), Abs(v.z));

		// long4
		public static long4 Min(in long4 a, in long4 b) => new long4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static long4 Max(in long4 a, in long4 b) => new long4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static long4 Clamp(in long4 v, in long4 min, in long4 max) => new long4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static long4 Clamp(in long4 v, long min, long max) => new long4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static long MinComponent(in long4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static long MaxComponent(in long4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static long4 Abs(in long4 v) => new long4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));

		// ulong2
		public static ulong2 Min(in ulong2 a, in ulong2 b) => new ulong2(Min(a.x, b.x), Min(a.y, b.y));
		public static ulong2 Max(in ulong2 a, in ulong2 b) => new ulong2(Max(a.x, b.x), Max(a.y, b.y));
		public static ulong2 Clamp(in ulong2 v, in ulong2 min, in ulong2 max) => new ulong2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static ulong2 Clamp(in ulong2 v, ulong min, ulong max) => new ulong2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static ulong MinComponent(in ulong2 v) => Min(v.x, v.y);
		public static ulong MaxComponent(in ulong2 v) => Max(v.x, v.y);

		// ulong3
		public static ulong3 Min(in ulong3 a, in ulong3 b) => new ulong3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static ulong3 Max(in ulong3 a, in ulong3 b) => new ulong3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static ulong3 Clamp(in ulong3 v, in ulong3 min, in ulong3 max) => new ulong3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static ulong3 Clamp(in ulong3 v, ulong min, ulong max) => new ulong3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static ulong MinComponent(in ulong3 v) => Min(Min(v.x, v.y), v.z);
		public static ulong MaxComponent(in ulong3 v) => Max(Max(v.x, v.y), v.z);

		// ulong4
		public static ulong4 Min(in ulong4 a, in ulong4 b) => new ulong4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static ulong4 Max(in ulong4 a, in ulong4 b) => new ulong4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static ulong4 Clamp(in ulong4 v, in ulong4 min, in ulong4 max) => new ulong4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static ulong4 Clamp(in ulong4 v, ulong min, ulong max) => new ulong4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static ulong MinComponent(in ulong4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static ulong MaxComponent(in ulong4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);

		// float2
		public static float2 Min(in float2 a, in float2 b) => new float2(Min(a.x, b.x), Min(a.y, b.y));
		public static float2 Max(in float2 a, in float2 b) => new float2(Max(a.x, b.x), Max(a.y, b.y));
		public static float2 Clamp(in float2 v, in float2 min, in float2 max) => new float2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static float2 Clamp(in float2 v, float min, float max) => new float2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static float MinComponent(in float2 v) => Min(v.x, v.y);
		public static float MaxComponent(in float2 v) => Max(v.x, v.y);
		public static float2 Abs(in float2 v) => new float2(Abs(v.x), Abs(v.y));
		public static float Dot(in float2 a, in float2 b) => a.x * b.x + a.y * b.y;
		public static float Distance(in float2 a, in float2 b) => (a - b).Magnitude;
		public static float DistanceSqr(in float2 a, in float2 b) => (a - b).SqrMagnitude;
		public static float2 Lerp(in float2 a, in float2 b, float t) => a + (b - a) * Clamp01(t);
		public static float2 LerpUnclamped(in float2 a, in float2 b, float t) => a + (b - a) * t;
		public static float2 Lerp(in float2 a, in float2 b, in float2 t) => new float2(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y));
		public static float2 InverseLerp(in float2 a, in float2 b, in float2 v) => new float2(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y));
		public static float2 Clamp01(in float2 v) => new float2(Clamp01(v.x), Clamp01(v.y));
		public static float2 Floor(in float2 v) => new float2(MathF.Floor(v.x), MathF.Floor(v.y));
		public static float2 Ceil(in float2 v) => new float2(MathF.Ceiling(v.x), MathF.Ceiling(v.y));
		public static float2 Round(in float2 v) => new float2(MathF.Round(v.x), MathF.Round(v.y));
		public static int2 FloorToInt(in float2 v) => new int2(FloorToInt(v.x), FloorToInt(v.y));
		public static int2 CeilToInt(in float2 v) => new int2(CeilToInt(v.x), CeilToInt(v.y));
		public static int2 RoundToInt(in float2 v) => new int2(RoundToInt(v.x), RoundToInt(v.y));
		public static float2 Sign(in float2 v) => new float2(Sign(v.x), Sign(v.y));
		public static float2 Pow(in float2 v, float power) => new float2(MathF.Pow(v.x, power), MathF.Pow(v.y, power));
		public static float2 Repeat(in float2 v, float length) => new float2(Repeat(v.x, length), Repeat(v.y, length));
		public static float2 Pack(in float2 v) => v * (float)0.5 + (float)0.5;
		public static bool Approximately(in float2 a, in float2 b, float epsilon = (float)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon);
		public static bool IsValid(in float2 v) => IsValid(v.x) && IsValid(v.y);
		public static float2 FilterInvalid(in float2 v, in float2 fallback = default) => IsValid(v) ? v : fallback;
		public static float AvgComponent(in float2 v) => (v.x + v.y) / 2;
		public static float Average(in float2 v) => AvgComponent(v);
		public static float2 Average(in float2 a, in float2 b) => (a + b) / 2;
		public static float2 Average(in float2 a, in float2 b, in float2 c) => (a + b + c) / 3;
		public static float2 ClampMagnitude(in float2 v, float max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static float2 ConstantLerp(in float2 current, in float2 target, float maxDelta)
		{
			float2 delta = target - current;
			float distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static float2 SmoothLerp(in float2 current, in float2 target, ref float2 intermediate, float lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		/// <summary>The part of v along the direction.</summary>
		public static float2 Project(in float2 v, in float2 direction)
		{
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? float2.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static float2 Reject(in float2 v, in float2 direction) => v - Project(v, direction);

		// float3
		public static float3 Min(in float3 a, in float3 b) => new float3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static float3 Max(in float3 a, in float3 b) => new float3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static float3 Clamp(in float3 v, in float3 min, in float3 max) => new float3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static float3 Clamp(in float3 v, float min, float max) => new float3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static float MinComponent(in float3 v) => Min(Min(v.x, v.y), v.z);
		public static float MaxComponent(in float3 v) => Max(Max(v.x, v.y), v.z);
		public static float3 Abs(in float3 v) => new float3(Abs(v.x), Abs(v.y), Abs(v.z));
		public static float Dot(in float3 a, in float3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(in float3 a, in float3 b) => (a - b).Magnitude;
		public static float DistanceSqr(in float3 a, in float3 b) => (a - b).SqrMagnitude;
		public static float3 Lerp(in float3 a, in float3 b, float t) => a + (b - a) * Clamp01(t);
		public static float3 LerpUnclamped(in float3 a, in float3 b, float t) => a + (b - a) * t;
		public static float3 Lerp(in float3 a, in float3 b, in float3 t) => new float3(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y), Lerp(a.z, b.z, t.z));
		public static float3 InverseLerp(in float3 a, in float3 b, in float3 v) => new float3(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y), InverseLerp(a.z, b.z, v.z));
		public static float3 Clamp01(in float3 v) => new float3(Clamp01(v.x), Clamp01(v.y), Clamp01(v.z));
		public static float3 Floor(in float3 v) => new float3(MathF.Floor(v.x), MathF.Floor(v.y), MathF.Floor(v.z));
		public static float3 Ceil(in float3 v) => new float3(MathF.Ceiling(v.x), MathF.Ceiling(v.y), MathF.Ceiling(v.z));
		public static float3 Round(in float3 v) => new float3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z));
		public static int3 FloorToInt(in float3 v) => new int3(FloorToInt(v.x), FloorToInt(v.y), FloorToInt(v.z));
		public static int3 CeilToInt(in float3 v) => new int3(CeilToInt(v.x), CeilToInt(v.y), CeilToInt(v.z));
		public static int3 RoundToInt(in float3 v) => new int3(RoundToInt(v.x), RoundToInt(v.y), RoundToInt(v.z));
		public static float3 Sign(in float3 v) => new float3(Sign(v.x), Sign(v.y), Sign(v.z));
		public static float3 Pow(in float3 v, float power) => new float3(MathF.Pow(v.x, power), MathF.Pow(v.y, power), MathF.Pow(v.z, power));
		public static float3 Repeat(in float3 v, float length) => new float3(Repeat(v.x, length), Repeat(v.y, length), Repeat(v.z, length));
		public static float3 Pack(in float3 v) => v * (float)0.5 + (float)0.5;
		public static bool Approximately(in float3 a, in float3 b, float epsilon = (float)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon);
		public static bool IsValid(in float3 v) => IsValid(v.x) && IsValid(v.y) && IsValid(v.z);
		public static float3 FilterInvalid(in float3 v, in float3 fallback = default) => IsValid(v) ? v : fallback;
		public static float AvgComponent(in float3 v) => (v.x + v.y + v.z) / 3;
		public static float Average(in float3 v) => AvgComponent(v);
		public static float3 Average(in float3 a, in float3 b) => (a + b) / 2;
		public static float3 Average(in float3 a, in float3 b, in float3 c) => (a + b + c) / 3;
		public static float3 ClampMagnitude(in float3 v, float max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static float3 ConstantLerp(in float3 current, in float3 target, float maxDelta)
		{
			float3 delta = target - current;
			float distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static float3 SmoothLerp(in float3 current, in float3 target, ref float3 intermediate, float lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		/// <summary>The part of v along the direction.</summary>
		public static float3 Project(in float3 v, in float3 direction)
		{
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? float3.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static float3 Reject(in float3 v, in float3 direction) => v - Project(v, direction);

		// float4
		public static float4 Min(in float4 a, in float4 b) => new float4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static float4 Max(in float4 a, in float4 b) => new float4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static float4 Clamp(in float4 v, in float4 min, in float4 max) => new float4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static float4 Clamp(in float4 v, float min, float max) => new float4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static float MinComponent(in float4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static float MaxComponent(in float4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static float4 Abs(in float4 v) => new float4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));
		public static float Dot(in float4 a, in float4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static float Distance(in float4 a, in float4 b) => (a - b).Magnitude;
		public static float DistanceSqr(in float4 a, in float4 b) => (a - b).SqrMagnitude;
		public static float4 Lerp(in float4 a, in float4 b, float t) => a + (b - a) * Clamp01(t);
		public static float4 LerpUnclamped(in float4 a, in float4 b, float t) => a + (b - a) * t;
		public static float4 Lerp(in float4 a, in float4 b, in float4 t) => new float4(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y), Lerp(a.z, b.z, t.z), Lerp(a.w, b.w, t.w));
		public static float4 InverseLerp(in float4 a, in float4 b, in float4 v) => new float4(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y), InverseLerp(a.z, b.z, v.z), InverseLerp(a.w, b.w, v.w));
		public static float4 Clamp01(in float4 v) => new float4(Clamp01(v.x), Clamp01(v.y), Clamp01(v.z), Clamp01(v.w));
		public static float4 Floor(in float4 v) => new float4(MathF.Floor(v.x), MathF.Floor(v.y), MathF.Floor(v.z), MathF.Floor(v.w));
		public static float4 Ceil(in float4 v) => new float4(MathF.Ceiling(v.x), MathF.Ceiling(v.y), MathF.Ceiling(v.z), MathF.Ceiling(v.w));
		public static float4 Round(in float4 v) => new float4(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z), MathF.Round(v.w));
		public static int4 FloorToInt(in float4 v) => new int4(FloorToInt(v.x), FloorToInt(v.y), FloorToInt(v.z), FloorToInt(v.w));
		public static int4 CeilToInt(in float4 v) => new int4(CeilToInt(v.x), CeilToInt(v.y), CeilToInt(v.z), CeilToInt(v.w));
		public static int4 RoundToInt(in float4 v) => new int4(RoundToInt(v.x), RoundToInt(v.y), RoundToInt(v.z), RoundToInt(v.w));
		public static float4 Sign(in float4 v) => new float4(Sign(v.x), Sign(v.y), Sign(v.z), Sign(v.w));
		public static float4 Pow(in float4 v, float power) => new float4(MathF.Pow(v.x, power), MathF.Pow(v.y, power), MathF.Pow(v.z, power), MathF.Pow(v.w, power));
		public static float4 Repeat(in float4 v, float length) => new float4(Repeat(v.x, length), Repeat(v.y, length), Repeat(v.z, length), Repeat(v.w, length));
		public static float4 Pack(in float4 v) => v * (float)0.5 + (float)0.5;
		public static bool Approximately(in float4 a, in float4 b, float epsilon = (float)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon) && Approximately(a.w, b.w, epsilon);
		public static bool IsValid(in float4 v) => IsValid(v.x) && IsValid(v.y) && IsValid(v.z) && IsValid(v.w);
		public static float4 FilterInvalid(in float4 v, in float4 fallback = default) => IsValid(v) ? v : fallback;
		public static float AvgComponent(in float4 v) => (v.x + v.y + v.z + v.w) / 4;
		public static float Average(in float4 v) => AvgComponent(v);
		public static float4 Average(in float4 a, in float4 b) => (a + b) / 2;
		public static float4 Average(in float4 a, in float4 b, in float4 c) => (a + b + c) / 3;
		public static float4 ClampMagnitude(in float4 v, float max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static float4 ConstantLerp(in float4 current, in float4 target, float maxDelta)
		{
			float4 delta = target - current;
			float distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static float4 SmoothLerp(in float4 current, in float4 target, ref float4 intermediate, float lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		/// <summary>The part of v along the direction.</summary>
		public static float4 Project(in float4 v, in float4 direction)
		{
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? float4.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static float4 Reject(in float4 v, in float4 direction) => v - Project(v, direction);

		// double2
		public static double2 Min(in double2 a, in double2 b) => new double2(Min(a.x, b.x), Min(a.y, b.y));
		public static double2 Max(in double2 a, in double2 b) => new double2(Max(a.x, b.x), Max(a.y, b.y));
		public static double2 Clamp(in double2 v, in double2 min, in double2 max) => new double2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static double2 Clamp(in double2 v, double min, double max) => new double2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static double MinComponent(in double2 v) => Min(v.x, v.y);
		public static double MaxComponent(in double2 v) => Max(v.x, v.y);
		public static double2 Abs(in double2 v) => new double2(Abs(v.x), Abs(v.y));
		public static double Dot(in double2 a, in double2 b) => a.x * b.x + a.y * b.y;
		public static double Distance(in double2 a, in double2 b) => (a - b).Magnitude;
		public static double DistanceSqr(in double2 a, in double2 b) => (a - b).SqrMagnitude;
		public static double2 Lerp(in double2 a, in double2 b, double t) => a + (b - a) * Clamp01(t);
		public static double2 LerpUnclamped(in double2 a, in double2 b, double t) => a + (b - a) * t;
		public static double2 Lerp(in double2 a, in double2 b, in double2 t) => new double2(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y));
		public static double2 InverseLerp(in double2 a, in double2 b, in double2 v) => new double2(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y));
		public static double2 Clamp01(in double2 v) => new double2(Clamp01(v.x), Clamp01(v.y));
		public static double2 Floor(in double2 v) => new double2(Math.Floor(v.x), Math.Floor(v.y));
		public static double2 Ceil(in double2 v) => new double2(Math.Ceiling(v.x), Math.Ceiling(v.y));
		public static double2 Round(in double2 v) => new double2(Math.Round(v.x), Math.Round(v.y));
		public static int2 FloorToInt(in double2 v) => new int2(FloorToInt(v.x), FloorToInt(v.y));
		public static int2 CeilToInt(in double2 v) => new int2(CeilToInt(v.x), CeilToInt(v.y));
		public static int2 RoundToInt(in double2 v) => new int2(RoundToInt(v.x), RoundToInt(v.y));
		public static double2 Sign(in double2 v) => new double2(Sign(v.x), Sign(v.y));
		public static double2 Pow(in double2 v, double power) => new double2(Math.Pow(v.x, power), Math.Pow(v.y, power));
		public static double2 Repeat(in double2 v, double length) => new double2(Repeat(v.x, length), Repeat(v.y, length));
		public static double2 Pack(in double2 v) => v * (double)0.5 + (double)0.5;
		public static bool Approximately(in double2 a, in double2 b, double epsilon = (double)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon);
		public static bool IsValid(in double2 v) => IsValid(v.x) && IsValid(v.y);
		public static double2 FilterInvalid(in double2 v, in double2 fallback = default) => IsValid(v) ? v : fallback;
		public static double AvgComponent(in double2 v) => (v.x + v.y) / 2;
		public static double Average(in double2 v) => AvgComponent(v);
		public static double2 Average(in double2 a, in double2 b) => (a + b) / 2;
		public static double2 Average(in double2 a, in double2 b, in double2 c) => (a + b + c) / 3;
		public static double2 ClampMagnitude(in double2 v, double max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static double2 ConstantLerp(in double2 current, in double2 target, double maxDelta)
		{
			double2 delta = target - current;
			double distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static double2 SmoothLerp(in double2 current, in double2 target, ref double2 intermediate, double lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		/// <summary>The part of v along the direction.</summary>
		public static double2 Project(in double2 v, in double2 direction)
		{
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? double2.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static double2 Reject(in double2 v, in double2 direction) => v - Project(v, direction);

		// double3
		public static double3 Min(in double3 a, in double3 b) => new double3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static double3 Max(in double3 a, in double3 b) => new double3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static double3 Clamp(in double3 v, in double3 min, in double3 max) => new double3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static double3 Clamp(in double3 v, double min, double max) => new double3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static double MinComponent(in double3 v) => Min(Min(v.x, v.y), v.z);
		public static double MaxComponent(in double3 v) => Max(Max(v.x, v.y), v.z);
		public static double3 Abs(in double3 v) => new double3(Abs(v.x), Abs(v.y), Abs(v.z));
		public static double Dot(in double3 a, in double3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static double Distance(in double3 a, in double3 b) => (a - b).Magnitude;
		public static double DistanceSqr(in double3 a, in double3 b) => (a - b).SqrMagnitude;
		public static double3 Lerp(in double3 a, in double3 b, double t) => a + (b - a) * Clamp01(t);
		public static double3 LerpUnclamped(in double3 a, in double3 b, double t) => a + (b - a) * t;
		public static double3 Lerp(in double3 a, in double3 b, in double3 t) => new double3(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y), Lerp(a.z, b.z, t.z));
		public static double3 InverseLerp(in double3 a, in double3 b, in double3 v) => new double3(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y), InverseLerp(a.z, b.z, v.z));
		public static double3 Clamp01(in double3 v) => new double3(Clamp01(v.x), Clamp01(v.y), Clamp01(v.z));
		public static double3 Floor(in double3 v) => new double3(Math.Floor(v.x), Math.Floor(v.y), Math.Floor(v.z));
		public static double3 Ceil(in double3 v) => new double3(Math.Ceiling(v.x), Math.Ceiling(v.y), Math.Ceiling(v.z));
		public static double3 Round(in double3 v) => new double3(Math.Round(v.x), Math.Round(v.y), Math.Round(v.z));
		public static int3 FloorToInt(in double3 v) => new int3(FloorToInt(v.x), FloorToInt(v.y), FloorToInt(v.z));
		public static int3 CeilToInt(in double3 v) => new int3(CeilToInt(v.x), CeilToInt(v.y), CeilToInt(v.z));
		public static int3 RoundToInt(in double3 v) => new int3(RoundToInt(v.x), RoundToInt(v.y), RoundToInt(v.z));
		public static double3 Sign(in double3 v) => new double3(Sign(v.x), Sign(v.y), Sign(v.z));
		public static double3 Pow(in double3 v, double power) => new double3(Math.Pow(v.x, power), Math.Pow(v.y, power), Math.Pow(v.z, power));
		public static double3 Repeat(in double3 v, double length) => new double3(Repeat(v.x, length), Repeat(v.y, length), Repeat(v.z, length));
		public static double3 Pack(in double3 v) => v * (double)0.5 + (double)0.5;
		public static bool Approximately(in double3 a, in double3 b, double epsilon = (double)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon);
		public static bool IsValid(in double3 v) => IsValid(v.x) && IsValid(v.y) && IsValid(v.z);
		public static double3 FilterInvalid(in double3 v, in double3 fallback = default) => IsValid(v) ? v : fallback;
		public static double AvgComponent(in double3 v) => (v.x + v.y + v.z) / 3;
		public static double Average(in double3 v) => AvgComponent(v);
		public static double3 Average(in double3 a, in double3 b) => (a + b) / 2;
		public static double3 Average(in double3 a, in double3 b, in double3 c) => (a + b + c) / 3;
		public static double3 ClampMagnitude(in double3 v, double max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static double3 ConstantLerp(in double3 current, in double3 target, double maxDelta)
		{
			double3 delta = target - current;
			double distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static double3 SmoothLerp(in double3 current, in double3 target, ref double3 intermediate, double lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		/// <summary>The part of v along the direction.</summary>
		public static double3 Project(in double3 v, in double3 direction)
		{
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? double3.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static double3 Reject(in double3 v, in double3 direction) => v - Project(v, direction);

		// double4
		public static double4 Min(in double4 a, in double4 b) => new double4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static double4 Max(in double4 a, in double4 b) => new double4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static double4 Clamp(in double4 v, in double4 min, in double4 max) => new double4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static double4 Clamp(in double4 v, double min, double max) => new double4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static double MinComponent(in double4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static double MaxComponent(in double4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static double4 Abs(in double4 v) => new double4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));
		public static double Dot(in double4 a, in double4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static double Distance(in double4 a, in double4 b) => (a - b).Magnitude;
		public static double DistanceSqr(in double4 a, in double4 b) => (a - b).SqrMagnitude;
		public static double4 Lerp(in double4 a, in double4 b, double t) => a + (b - a) * Clamp01(t);
		public static double4 LerpUnclamped(in double4 a, in double4 b, double t) => a + (b - a) * t;
		public static double4 Lerp(in double4 a, in double4 b, in double4 t) => new double4(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y), Lerp(a.z, b.z, t.z), Lerp(a.w, b.w, t.w));
		public static double4 InverseLerp(in double4 a, in double4 b, in double4 v) => new double4(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y), InverseLerp(a.z, b.z, v.z), InverseLerp(a.w, b.w, v.w));
		public static double4 Clamp01(in double4 v) => new double4(Clamp01(v.x), Clamp01(v.y), Clamp01(v.z), Clamp01(v.w));
		public static double4 Floor(in double4 v) => new double4(Math.Floor(v.x), Math.Floor(v.y), Math.Floor(v.z), Math.Floor(v.w));
		public static double4 Ceil(in double4 v) => new double4(Math.Ceiling(v.x), Math.Ceiling(v.y), Math.Ceiling(v.z), Math.Ceiling(v.w));
		public static double4 Round(in double4 v) => new double4(Math.Round(v.x), Math.Round(v.y), Math.Round(v.z), Math.Round(v.w));
		public static int4 FloorToInt(in double4 v) => new int4(FloorToInt(v.x), FloorToInt(v.y), FloorToInt(v.z), FloorToInt(v.w));
		public static int4 CeilToInt(in double4 v) => new int4(CeilToInt(v.x), CeilToInt(v.y), CeilToInt(v.z), CeilToInt(v.w));
		public static int4 RoundToInt(in double4 v) => new int4(RoundToInt(v.x), RoundToInt(v.y), RoundToInt(v.z), RoundToInt(v.w));
		public static double4 Sign(in double4 v) => new double4(Sign(v.x), Sign(v.y), Sign(v.z), Sign(v.w));
		public static double4 Pow(in double4 v, double power) => new double4(Math.Pow(v.x, power), Math.Pow(v.y, power), Math.Pow(v.z, power), Math.Pow(v.w, power));
		public static double4 Repeat(in double4 v, double length) => new double4(Repeat(v.x, length), Repeat(v.y, length), Repeat(v.z, length), Repeat(v.w, length));
		public static double4 Pack(in double4 v) => v * (double)0.5 + (double)0.5;
		public static bool Approximately(in double4 a, in double4 b, double epsilon = (double)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon) && Approximately(a.w, b.w, epsilon);
		public static bool IsValid(in double4 v) => IsValid(v.x) && IsValid(v.y) && IsValid(v.z) && IsValid(v.w);
		public static double4 FilterInvalid(in double4 v, in double4 fallback = default) => IsValid(v) ? v : fallback;
		public static double AvgComponent(in double4 v) => (v.x + v.y + v.z + v.w) / 4;
		public static double Average(in double4 v) => AvgComponent(v);
		public static double4 Average(in double4 a, in double4 b) => (a + b) / 2;
		public static double4 Average(in double4 a, in double4 b, in double4 c) => (a + b + c) / 3;
		public static double4 ClampMagnitude(in double4 v, double max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static double4 ConstantLerp(in double4 current, in double4 target, double maxDelta)
		{
			double4 delta = target - current;
			double distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static double4 SmoothLerp(in double4 current, in double4 target, ref double4 intermediate, double lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		/// <summary>The part of v along the direction.</summary>
		public static double4 Project(in double4 v, in double4 direction)
		{
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? double4.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static double4 Reject(in double4 v, in double4 direction) => v - Project(v, direction);
	}
}
