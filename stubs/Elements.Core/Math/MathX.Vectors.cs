// Replacement for Elements.Core: MathX (component-wise functions of the vector types).
using System;

namespace Elements.Core
{
	public static partial class MathX
	{
		// byte2
		public static byte2 Min(this in byte2 a, in byte2 b) => new byte2(Min(a.x, b.x), Min(a.y, b.y));
		public static byte2 Max(this in byte2 a, in byte2 b) => new byte2(Max(a.x, b.x), Max(a.y, b.y));
		public static byte2 Min(this in byte2 a, byte b) => new byte2(Min(a.x, b), Min(a.y, b));
		public static byte2 Max(this in byte2 a, byte b) => new byte2(Max(a.x, b), Max(a.y, b));
		public static byte2 Min(this byte a, in byte2 b) => Min(b, a);
		public static byte2 Max(this byte a, in byte2 b) => Max(b, a);
		public static byte2 Clamp(this in byte2 v, in byte2 min, in byte2 max) => new byte2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static byte2 Clamp(this in byte2 v, byte min, byte max) => new byte2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static byte MinComponent(this in byte2 v) => Min(v.x, v.y);
		public static byte MaxComponent(this in byte2 v) => Max(v.x, v.y);

		// byte3
		public static byte3 Min(this in byte3 a, in byte3 b) => new byte3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static byte3 Max(this in byte3 a, in byte3 b) => new byte3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static byte3 Min(this in byte3 a, byte b) => new byte3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static byte3 Max(this in byte3 a, byte b) => new byte3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static byte3 Min(this byte a, in byte3 b) => Min(b, a);
		public static byte3 Max(this byte a, in byte3 b) => Max(b, a);
		public static byte3 Clamp(this in byte3 v, in byte3 min, in byte3 max) => new byte3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static byte3 Clamp(this in byte3 v, byte min, byte max) => new byte3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static byte MinComponent(this in byte3 v) => Min(Min(v.x, v.y), v.z);
		public static byte MaxComponent(this in byte3 v) => Max(Max(v.x, v.y), v.z);

		// byte4
		public static byte4 Min(this in byte4 a, in byte4 b) => new byte4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static byte4 Max(this in byte4 a, in byte4 b) => new byte4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static byte4 Min(this in byte4 a, byte b) => new byte4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static byte4 Max(this in byte4 a, byte b) => new byte4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static byte4 Min(this byte a, in byte4 b) => Min(b, a);
		public static byte4 Max(this byte a, in byte4 b) => Max(b, a);
		public static byte4 Clamp(this in byte4 v, in byte4 min, in byte4 max) => new byte4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static byte4 Clamp(this in byte4 v, byte min, byte max) => new byte4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static byte MinComponent(this in byte4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static byte MaxComponent(this in byte4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);

		// sbyte2
		public static sbyte2 Min(this in sbyte2 a, in sbyte2 b) => new sbyte2(Min(a.x, b.x), Min(a.y, b.y));
		public static sbyte2 Max(this in sbyte2 a, in sbyte2 b) => new sbyte2(Max(a.x, b.x), Max(a.y, b.y));
		public static sbyte2 Min(this in sbyte2 a, sbyte b) => new sbyte2(Min(a.x, b), Min(a.y, b));
		public static sbyte2 Max(this in sbyte2 a, sbyte b) => new sbyte2(Max(a.x, b), Max(a.y, b));
		public static sbyte2 Min(this sbyte a, in sbyte2 b) => Min(b, a);
		public static sbyte2 Max(this sbyte a, in sbyte2 b) => Max(b, a);
		public static sbyte2 Clamp(this in sbyte2 v, in sbyte2 min, in sbyte2 max) => new sbyte2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static sbyte2 Clamp(this in sbyte2 v, sbyte min, sbyte max) => new sbyte2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static sbyte MinComponent(this in sbyte2 v) => Min(v.x, v.y);
		public static sbyte MaxComponent(this in sbyte2 v) => Max(v.x, v.y);
		public static sbyte2 Abs(this in sbyte2 v) => new sbyte2(Abs(v.x), Abs(v.y));

		// sbyte3
		public static sbyte3 Min(this in sbyte3 a, in sbyte3 b) => new sbyte3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static sbyte3 Max(this in sbyte3 a, in sbyte3 b) => new sbyte3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static sbyte3 Min(this in sbyte3 a, sbyte b) => new sbyte3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static sbyte3 Max(this in sbyte3 a, sbyte b) => new sbyte3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static sbyte3 Min(this sbyte a, in sbyte3 b) => Min(b, a);
		public static sbyte3 Max(this sbyte a, in sbyte3 b) => Max(b, a);
		public static sbyte3 Clamp(this in sbyte3 v, in sbyte3 min, in sbyte3 max) => new sbyte3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static sbyte3 Clamp(this in sbyte3 v, sbyte min, sbyte max) => new sbyte3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static sbyte MinComponent(this in sbyte3 v) => Min(Min(v.x, v.y), v.z);
		public static sbyte MaxComponent(this in sbyte3 v) => Max(Max(v.x, v.y), v.z);
		public static sbyte3 Abs(this in sbyte3 v) => new sbyte3(Abs(v.x), Abs(v.y), Abs(v.z));

		// sbyte4
		public static sbyte4 Min(this in sbyte4 a, in sbyte4 b) => new sbyte4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static sbyte4 Max(this in sbyte4 a, in sbyte4 b) => new sbyte4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static sbyte4 Min(this in sbyte4 a, sbyte b) => new sbyte4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static sbyte4 Max(this in sbyte4 a, sbyte b) => new sbyte4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static sbyte4 Min(this sbyte a, in sbyte4 b) => Min(b, a);
		public static sbyte4 Max(this sbyte a, in sbyte4 b) => Max(b, a);
		public static sbyte4 Clamp(this in sbyte4 v, in sbyte4 min, in sbyte4 max) => new sbyte4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static sbyte4 Clamp(this in sbyte4 v, sbyte min, sbyte max) => new sbyte4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static sbyte MinComponent(this in sbyte4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static sbyte MaxComponent(this in sbyte4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static sbyte4 Abs(this in sbyte4 v) => new sbyte4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));

		// short2
		public static short2 Min(this in short2 a, in short2 b) => new short2(Min(a.x, b.x), Min(a.y, b.y));
		public static short2 Max(this in short2 a, in short2 b) => new short2(Max(a.x, b.x), Max(a.y, b.y));
		public static short2 Min(this in short2 a, short b) => new short2(Min(a.x, b), Min(a.y, b));
		public static short2 Max(this in short2 a, short b) => new short2(Max(a.x, b), Max(a.y, b));
		public static short2 Min(this short a, in short2 b) => Min(b, a);
		public static short2 Max(this short a, in short2 b) => Max(b, a);
		public static short2 Clamp(this in short2 v, in short2 min, in short2 max) => new short2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static short2 Clamp(this in short2 v, short min, short max) => new short2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static short MinComponent(this in short2 v) => Min(v.x, v.y);
		public static short MaxComponent(this in short2 v) => Max(v.x, v.y);
		public static short2 Abs(this in short2 v) => new short2(Abs(v.x), Abs(v.y));

		// short3
		public static short3 Min(this in short3 a, in short3 b) => new short3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static short3 Max(this in short3 a, in short3 b) => new short3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static short3 Min(this in short3 a, short b) => new short3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static short3 Max(this in short3 a, short b) => new short3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static short3 Min(this short a, in short3 b) => Min(b, a);
		public static short3 Max(this short a, in short3 b) => Max(b, a);
		public static short3 Clamp(this in short3 v, in short3 min, in short3 max) => new short3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static short3 Clamp(this in short3 v, short min, short max) => new short3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static short MinComponent(this in short3 v) => Min(Min(v.x, v.y), v.z);
		public static short MaxComponent(this in short3 v) => Max(Max(v.x, v.y), v.z);
		public static short3 Abs(this in short3 v) => new short3(Abs(v.x), Abs(v.y), Abs(v.z));

		// short4
		public static short4 Min(this in short4 a, in short4 b) => new short4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static short4 Max(this in short4 a, in short4 b) => new short4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static short4 Min(this in short4 a, short b) => new short4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static short4 Max(this in short4 a, short b) => new short4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static short4 Min(this short a, in short4 b) => Min(b, a);
		public static short4 Max(this short a, in short4 b) => Max(b, a);
		public static short4 Clamp(this in short4 v, in short4 min, in short4 max) => new short4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static short4 Clamp(this in short4 v, short min, short max) => new short4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static short MinComponent(this in short4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static short MaxComponent(this in short4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static short4 Abs(this in short4 v) => new short4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));

		// ushort2
		public static ushort2 Min(this in ushort2 a, in ushort2 b) => new ushort2(Min(a.x, b.x), Min(a.y, b.y));
		public static ushort2 Max(this in ushort2 a, in ushort2 b) => new ushort2(Max(a.x, b.x), Max(a.y, b.y));
		public static ushort2 Min(this in ushort2 a, ushort b) => new ushort2(Min(a.x, b), Min(a.y, b));
		public static ushort2 Max(this in ushort2 a, ushort b) => new ushort2(Max(a.x, b), Max(a.y, b));
		public static ushort2 Min(this ushort a, in ushort2 b) => Min(b, a);
		public static ushort2 Max(this ushort a, in ushort2 b) => Max(b, a);
		public static ushort2 Clamp(this in ushort2 v, in ushort2 min, in ushort2 max) => new ushort2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static ushort2 Clamp(this in ushort2 v, ushort min, ushort max) => new ushort2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static ushort MinComponent(this in ushort2 v) => Min(v.x, v.y);
		public static ushort MaxComponent(this in ushort2 v) => Max(v.x, v.y);

		// ushort3
		public static ushort3 Min(this in ushort3 a, in ushort3 b) => new ushort3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static ushort3 Max(this in ushort3 a, in ushort3 b) => new ushort3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static ushort3 Min(this in ushort3 a, ushort b) => new ushort3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static ushort3 Max(this in ushort3 a, ushort b) => new ushort3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static ushort3 Min(this ushort a, in ushort3 b) => Min(b, a);
		public static ushort3 Max(this ushort a, in ushort3 b) => Max(b, a);
		public static ushort3 Clamp(this in ushort3 v, in ushort3 min, in ushort3 max) => new ushort3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static ushort3 Clamp(this in ushort3 v, ushort min, ushort max) => new ushort3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static ushort MinComponent(this in ushort3 v) => Min(Min(v.x, v.y), v.z);
		public static ushort MaxComponent(this in ushort3 v) => Max(Max(v.x, v.y), v.z);

		// ushort4
		public static ushort4 Min(this in ushort4 a, in ushort4 b) => new ushort4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static ushort4 Max(this in ushort4 a, in ushort4 b) => new ushort4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static ushort4 Min(this in ushort4 a, ushort b) => new ushort4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static ushort4 Max(this in ushort4 a, ushort b) => new ushort4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static ushort4 Min(this ushort a, in ushort4 b) => Min(b, a);
		public static ushort4 Max(this ushort a, in ushort4 b) => Max(b, a);
		public static ushort4 Clamp(this in ushort4 v, in ushort4 min, in ushort4 max) => new ushort4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static ushort4 Clamp(this in ushort4 v, ushort min, ushort max) => new ushort4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static ushort MinComponent(this in ushort4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static ushort MaxComponent(this in ushort4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);

		// int2
		public static int2 Min(this in int2 a, in int2 b) => new int2(Min(a.x, b.x), Min(a.y, b.y));
		public static int2 Max(this in int2 a, in int2 b) => new int2(Max(a.x, b.x), Max(a.y, b.y));
		public static int2 Min(this in int2 a, int b) => new int2(Min(a.x, b), Min(a.y, b));
		public static int2 Max(this in int2 a, int b) => new int2(Max(a.x, b), Max(a.y, b));
		public static int2 Min(this int a, in int2 b) => Min(b, a);
		public static int2 Max(this int a, in int2 b) => Max(b, a);
		public static int2 Clamp(this in int2 v, in int2 min, in int2 max) => new int2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static int2 Clamp(this in int2 v, int min, int max) => new int2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static int MinComponent(this in int2 v) => Min(v.x, v.y);
		public static int MaxComponent(this in int2 v) => Max(v.x, v.y);
		public static int2 Abs(this in int2 v) => new int2(Abs(v.x), Abs(v.y));

		// int3
		public static int3 Min(this in int3 a, in int3 b) => new int3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static int3 Max(this in int3 a, in int3 b) => new int3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static int3 Min(this in int3 a, int b) => new int3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static int3 Max(this in int3 a, int b) => new int3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static int3 Min(this int a, in int3 b) => Min(b, a);
		public static int3 Max(this int a, in int3 b) => Max(b, a);
		public static int3 Clamp(this in int3 v, in int3 min, in int3 max) => new int3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static int3 Clamp(this in int3 v, int min, int max) => new int3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static int MinComponent(this in int3 v) => Min(Min(v.x, v.y), v.z);
		public static int MaxComponent(this in int3 v) => Max(Max(v.x, v.y), v.z);
		public static int3 Abs(this in int3 v) => new int3(Abs(v.x), Abs(v.y), Abs(v.z));

		// int4
		public static int4 Min(this in int4 a, in int4 b) => new int4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static int4 Max(this in int4 a, in int4 b) => new int4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static int4 Min(this in int4 a, int b) => new int4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static int4 Max(this in int4 a, int b) => new int4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static int4 Min(this int a, in int4 b) => Min(b, a);
		public static int4 Max(this int a, in int4 b) => Max(b, a);
		public static int4 Clamp(this in int4 v, in int4 min, in int4 max) => new int4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static int4 Clamp(this in int4 v, int min, int max) => new int4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static int MinComponent(this in int4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static int MaxComponent(this in int4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static int4 Abs(this in int4 v) => new int4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));

		// uint2
		public static uint2 Min(this in uint2 a, in uint2 b) => new uint2(Min(a.x, b.x), Min(a.y, b.y));
		public static uint2 Max(this in uint2 a, in uint2 b) => new uint2(Max(a.x, b.x), Max(a.y, b.y));
		public static uint2 Min(this in uint2 a, uint b) => new uint2(Min(a.x, b), Min(a.y, b));
		public static uint2 Max(this in uint2 a, uint b) => new uint2(Max(a.x, b), Max(a.y, b));
		public static uint2 Min(this uint a, in uint2 b) => Min(b, a);
		public static uint2 Max(this uint a, in uint2 b) => Max(b, a);
		public static uint2 Clamp(this in uint2 v, in uint2 min, in uint2 max) => new uint2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static uint2 Clamp(this in uint2 v, uint min, uint max) => new uint2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static uint MinComponent(this in uint2 v) => Min(v.x, v.y);
		public static uint MaxComponent(this in uint2 v) => Max(v.x, v.y);

		// uint3
		public static uint3 Min(this in uint3 a, in uint3 b) => new uint3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static uint3 Max(this in uint3 a, in uint3 b) => new uint3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static uint3 Min(this in uint3 a, uint b) => new uint3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static uint3 Max(this in uint3 a, uint b) => new uint3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static uint3 Min(this uint a, in uint3 b) => Min(b, a);
		public static uint3 Max(this uint a, in uint3 b) => Max(b, a);
		public static uint3 Clamp(this in uint3 v, in uint3 min, in uint3 max) => new uint3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static uint3 Clamp(this in uint3 v, uint min, uint max) => new uint3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static uint MinComponent(this in uint3 v) => Min(Min(v.x, v.y), v.z);
		public static uint MaxComponent(this in uint3 v) => Max(Max(v.x, v.y), v.z);

		// uint4
		public static uint4 Min(this in uint4 a, in uint4 b) => new uint4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static uint4 Max(this in uint4 a, in uint4 b) => new uint4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static uint4 Min(this in uint4 a, uint b) => new uint4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static uint4 Max(this in uint4 a, uint b) => new uint4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static uint4 Min(this uint a, in uint4 b) => Min(b, a);
		public static uint4 Max(this uint a, in uint4 b) => Max(b, a);
		public static uint4 Clamp(this in uint4 v, in uint4 min, in uint4 max) => new uint4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static uint4 Clamp(this in uint4 v, uint min, uint max) => new uint4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static uint MinComponent(this in uint4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static uint MaxComponent(this in uint4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);

		// long2
		public static long2 Min(this in long2 a, in long2 b) => new long2(Min(a.x, b.x), Min(a.y, b.y));
		public static long2 Max(this in long2 a, in long2 b) => new long2(Max(a.x, b.x), Max(a.y, b.y));
		public static long2 Min(this in long2 a, long b) => new long2(Min(a.x, b), Min(a.y, b));
		public static long2 Max(this in long2 a, long b) => new long2(Max(a.x, b), Max(a.y, b));
		public static long2 Min(this long a, in long2 b) => Min(b, a);
		public static long2 Max(this long a, in long2 b) => Max(b, a);
		public static long2 Clamp(this in long2 v, in long2 min, in long2 max) => new long2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static long2 Clamp(this in long2 v, long min, long max) => new long2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static long MinComponent(this in long2 v) => Min(v.x, v.y);
		public static long MaxComponent(this in long2 v) => Max(v.x, v.y);
		public static long2 Abs(this in long2 v) => new long2(Abs(v.x), Abs(v.y));

		// long3
		public static long3 Min(this in long3 a, in long3 b) => new long3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static long3 Max(this in long3 a, in long3 b) => new long3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static long3 Min(this in long3 a, long b) => new long3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static long3 Max(this in long3 a, long b) => new long3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static long3 Min(this long a, in long3 b) => Min(b, a);
		public static long3 Max(this long a, in long3 b) => Max(b, a);
		public static long3 Clamp(this in long3 v, in long3 min, in long3 max) => new long3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static long3 Clamp(this in long3 v, long min, long max) => new long3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static long MinComponent(this in long3 v) => Min(Min(v.x, v.y), v.z);
		public static long MaxComponent(this in long3 v) => Max(Max(v.x, v.y), v.z);
		public static long3 Abs(this in long3 v) => new long3(Abs(v.x), Abs(v.y), Abs(v.z));

		// long4
		public static long4 Min(this in long4 a, in long4 b) => new long4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static long4 Max(this in long4 a, in long4 b) => new long4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static long4 Min(this in long4 a, long b) => new long4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static long4 Max(this in long4 a, long b) => new long4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static long4 Min(this long a, in long4 b) => Min(b, a);
		public static long4 Max(this long a, in long4 b) => Max(b, a);
		public static long4 Clamp(this in long4 v, in long4 min, in long4 max) => new long4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static long4 Clamp(this in long4 v, long min, long max) => new long4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static long MinComponent(this in long4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static long MaxComponent(this in long4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static long4 Abs(this in long4 v) => new long4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));

		// ulong2
		public static ulong2 Min(this in ulong2 a, in ulong2 b) => new ulong2(Min(a.x, b.x), Min(a.y, b.y));
		public static ulong2 Max(this in ulong2 a, in ulong2 b) => new ulong2(Max(a.x, b.x), Max(a.y, b.y));
		public static ulong2 Min(this in ulong2 a, ulong b) => new ulong2(Min(a.x, b), Min(a.y, b));
		public static ulong2 Max(this in ulong2 a, ulong b) => new ulong2(Max(a.x, b), Max(a.y, b));
		public static ulong2 Min(this ulong a, in ulong2 b) => Min(b, a);
		public static ulong2 Max(this ulong a, in ulong2 b) => Max(b, a);
		public static ulong2 Clamp(this in ulong2 v, in ulong2 min, in ulong2 max) => new ulong2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static ulong2 Clamp(this in ulong2 v, ulong min, ulong max) => new ulong2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static ulong MinComponent(this in ulong2 v) => Min(v.x, v.y);
		public static ulong MaxComponent(this in ulong2 v) => Max(v.x, v.y);

		// ulong3
		public static ulong3 Min(this in ulong3 a, in ulong3 b) => new ulong3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static ulong3 Max(this in ulong3 a, in ulong3 b) => new ulong3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static ulong3 Min(this in ulong3 a, ulong b) => new ulong3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static ulong3 Max(this in ulong3 a, ulong b) => new ulong3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static ulong3 Min(this ulong a, in ulong3 b) => Min(b, a);
		public static ulong3 Max(this ulong a, in ulong3 b) => Max(b, a);
		public static ulong3 Clamp(this in ulong3 v, in ulong3 min, in ulong3 max) => new ulong3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static ulong3 Clamp(this in ulong3 v, ulong min, ulong max) => new ulong3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static ulong MinComponent(this in ulong3 v) => Min(Min(v.x, v.y), v.z);
		public static ulong MaxComponent(this in ulong3 v) => Max(Max(v.x, v.y), v.z);

		// ulong4
		public static ulong4 Min(this in ulong4 a, in ulong4 b) => new ulong4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static ulong4 Max(this in ulong4 a, in ulong4 b) => new ulong4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static ulong4 Min(this in ulong4 a, ulong b) => new ulong4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static ulong4 Max(this in ulong4 a, ulong b) => new ulong4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static ulong4 Min(this ulong a, in ulong4 b) => Min(b, a);
		public static ulong4 Max(this ulong a, in ulong4 b) => Max(b, a);
		public static ulong4 Clamp(this in ulong4 v, in ulong4 min, in ulong4 max) => new ulong4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static ulong4 Clamp(this in ulong4 v, ulong min, ulong max) => new ulong4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static ulong MinComponent(this in ulong4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static ulong MaxComponent(this in ulong4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);

		// float2
		public static float2 Min(this in float2 a, in float2 b) => new float2(Min(a.x, b.x), Min(a.y, b.y));
		public static float2 Max(this in float2 a, in float2 b) => new float2(Max(a.x, b.x), Max(a.y, b.y));
		public static float2 Min(this in float2 a, float b) => new float2(Min(a.x, b), Min(a.y, b));
		public static float2 Max(this in float2 a, float b) => new float2(Max(a.x, b), Max(a.y, b));
		public static float2 Min(this float a, in float2 b) => Min(b, a);
		public static float2 Max(this float a, in float2 b) => Max(b, a);
		public static float2 Clamp(this in float2 v, in float2 min, in float2 max) => new float2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static float2 Clamp(this in float2 v, float min, float max) => new float2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static float MinComponent(this in float2 v) => Min(v.x, v.y);
		public static float MaxComponent(this in float2 v) => Max(v.x, v.y);
		public static float2 Abs(this in float2 v) => new float2(Abs(v.x), Abs(v.y));
		public static float Dot(this in float2 a, in float2 b) => a.x * b.x + a.y * b.y;
		public static float Distance(this in float2 a, in float2 b) => (a - b).Magnitude;
		public static float DistanceSqr(this in float2 a, in float2 b) => (a - b).SqrMagnitude;
		public static float2 Lerp(this in float2 a, in float2 b, float t) => a + (b - a) * Clamp01(t);
		public static float2 LerpUnclamped(this in float2 a, in float2 b, float t) => a + (b - a) * t;
		public static float2 Lerp(this in float2 a, in float2 b, in float2 t) => new float2(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y));
		public static float2 InverseLerp(this in float2 a, in float2 b, in float2 v) => new float2(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y));
		public static float2 Clamp01(this in float2 v) => new float2(Clamp01(v.x), Clamp01(v.y));
		public static float2 Floor(this in float2 v) => new float2(MathF.Floor(v.x), MathF.Floor(v.y));
		public static float2 Ceil(this in float2 v) => new float2(MathF.Ceiling(v.x), MathF.Ceiling(v.y));
		public static float2 Round(this in float2 v) => new float2(MathF.Round(v.x), MathF.Round(v.y));
		public static int2 FloorToInt(this in float2 v) => new int2(FloorToInt(v.x), FloorToInt(v.y));
		public static int2 CeilToInt(this in float2 v) => new int2(CeilToInt(v.x), CeilToInt(v.y));
		public static int2 RoundToInt(this in float2 v) => new int2(RoundToInt(v.x), RoundToInt(v.y));
		public static float2 Sign(this in float2 v) => new float2(Sign(v.x), Sign(v.y));
		public static float2 Pow(this in float2 v, float power) => new float2(MathF.Pow(v.x, power), MathF.Pow(v.y, power));
		public static float2 Repeat(this in float2 v, float length) => new float2(Repeat(v.x, length), Repeat(v.y, length));
		public static float2 Pack(this in float2 v) => v * (float)0.5 + (float)0.5;
		public static bool Approximately(this in float2 a, in float2 b, float epsilon = (float)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon);
		public static bool IsValid(this in float2 v) => IsValid(v.x) && IsValid(v.y);
		public static float2 FilterInvalid(this in float2 v, in float2 fallback = default) => IsValid(v) ? v : fallback;
		public static float AvgComponent(this in float2 v) => (v.x + v.y) / 2;
		public static float Average(this in float2 v) => AvgComponent(v);
		public static float2 Average(this in float2 a, in float2 b) => (a + b) / 2;
		public static float2 Average(this in float2 a, in float2 b, in float2 c) => (a + b + c) / 3;
		public static float2 ClampMagnitude(this in float2 v, float max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static float2 ConstantLerp(this in float2 current, in float2 target, float maxDelta)
		{
			float2 delta = target - current;
			float distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static float2 SmoothLerp(this in float2 current, in float2 target, ref float2 intermediate, float lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		public static float2 Normalized(this in float2 v) => v.Normalized;
		/// <summary>The direction of v (zero for the zero vector), giving its length too.</summary>
		public static float2 GetNormalized(this in float2 v, out float magnitude)
		{
			magnitude = v.Magnitude;
			return magnitude > 0 ? v / magnitude : float2.Zero;
		}
		/// <summary>Keeps the direction and raises the length to the power.</summary>
		public static float2 PowMagnitude(this in float2 v, float power)
		{
			float2 direction = GetNormalized(v, out float magnitude);
			return direction * MathF.Pow(magnitude, power);
		}
		public static float2 Tan(this in float2 v) => new float2(MathF.Tan(v.x), MathF.Tan(v.y));
		/// <summary>Deadzone applied to each component on its own.</summary>
		public static float2 ElementWiseDeadzone(this in float2 v, in float2 deadzone) => new float2(Deadzone(v.x, deadzone.x), Deadzone(v.y, deadzone.y));
		public static float2 ElementWiseDeadzone(this in float2 v, float deadzone) => new float2(Deadzone(v.x, deadzone), Deadzone(v.y, deadzone));
		/// <summary>Lengths under the deadzone give zero; longer ones are rescaled to start from zero, keeping the direction.</summary>
		public static float2 RadialDeadzone(this in float2 v, float deadzone)
		{
			float2 direction = GetNormalized(v, out float magnitude);
			return direction * Deadzone(magnitude, deadzone);
		}
		/// <summary>Where the point lies along the line from a to b: 0 at a, 1 at b (unclamped).</summary>
		public static float LineInverseLerp(this in float2 a, in float2 b, in float2 point)
		{
			float2 direction = b - a;
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? 0 : Dot(point - a, direction) / sqr;
		}
		/// <summary>The part of v along the direction.</summary>
		public static float2 Project(this in float2 v, in float2 direction)
		{
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? float2.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static float2 Reject(this in float2 v, in float2 direction) => v - Project(v, direction);

		// float3
		public static float3 Min(this in float3 a, in float3 b) => new float3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static float3 Max(this in float3 a, in float3 b) => new float3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static float3 Min(this in float3 a, float b) => new float3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static float3 Max(this in float3 a, float b) => new float3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static float3 Min(this float a, in float3 b) => Min(b, a);
		public static float3 Max(this float a, in float3 b) => Max(b, a);
		public static float3 Clamp(this in float3 v, in float3 min, in float3 max) => new float3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static float3 Clamp(this in float3 v, float min, float max) => new float3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static float MinComponent(this in float3 v) => Min(Min(v.x, v.y), v.z);
		public static float MaxComponent(this in float3 v) => Max(Max(v.x, v.y), v.z);
		public static float3 Abs(this in float3 v) => new float3(Abs(v.x), Abs(v.y), Abs(v.z));
		public static float Dot(this in float3 a, in float3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(this in float3 a, in float3 b) => (a - b).Magnitude;
		public static float DistanceSqr(this in float3 a, in float3 b) => (a - b).SqrMagnitude;
		public static float3 Lerp(this in float3 a, in float3 b, float t) => a + (b - a) * Clamp01(t);
		public static float3 LerpUnclamped(this in float3 a, in float3 b, float t) => a + (b - a) * t;
		public static float3 Lerp(this in float3 a, in float3 b, in float3 t) => new float3(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y), Lerp(a.z, b.z, t.z));
		public static float3 InverseLerp(this in float3 a, in float3 b, in float3 v) => new float3(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y), InverseLerp(a.z, b.z, v.z));
		public static float3 Clamp01(this in float3 v) => new float3(Clamp01(v.x), Clamp01(v.y), Clamp01(v.z));
		public static float3 Floor(this in float3 v) => new float3(MathF.Floor(v.x), MathF.Floor(v.y), MathF.Floor(v.z));
		public static float3 Ceil(this in float3 v) => new float3(MathF.Ceiling(v.x), MathF.Ceiling(v.y), MathF.Ceiling(v.z));
		public static float3 Round(this in float3 v) => new float3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z));
		public static int3 FloorToInt(this in float3 v) => new int3(FloorToInt(v.x), FloorToInt(v.y), FloorToInt(v.z));
		public static int3 CeilToInt(this in float3 v) => new int3(CeilToInt(v.x), CeilToInt(v.y), CeilToInt(v.z));
		public static int3 RoundToInt(this in float3 v) => new int3(RoundToInt(v.x), RoundToInt(v.y), RoundToInt(v.z));
		public static float3 Sign(this in float3 v) => new float3(Sign(v.x), Sign(v.y), Sign(v.z));
		public static float3 Pow(this in float3 v, float power) => new float3(MathF.Pow(v.x, power), MathF.Pow(v.y, power), MathF.Pow(v.z, power));
		public static float3 Repeat(this in float3 v, float length) => new float3(Repeat(v.x, length), Repeat(v.y, length), Repeat(v.z, length));
		public static float3 Pack(this in float3 v) => v * (float)0.5 + (float)0.5;
		public static bool Approximately(this in float3 a, in float3 b, float epsilon = (float)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon);
		public static bool IsValid(this in float3 v) => IsValid(v.x) && IsValid(v.y) && IsValid(v.z);
		public static float3 FilterInvalid(this in float3 v, in float3 fallback = default) => IsValid(v) ? v : fallback;
		public static float AvgComponent(this in float3 v) => (v.x + v.y + v.z) / 3;
		public static float Average(this in float3 v) => AvgComponent(v);
		public static float3 Average(this in float3 a, in float3 b) => (a + b) / 2;
		public static float3 Average(this in float3 a, in float3 b, in float3 c) => (a + b + c) / 3;
		public static float3 ClampMagnitude(this in float3 v, float max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static float3 ConstantLerp(this in float3 current, in float3 target, float maxDelta)
		{
			float3 delta = target - current;
			float distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static float3 SmoothLerp(this in float3 current, in float3 target, ref float3 intermediate, float lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		public static float3 Normalized(this in float3 v) => v.Normalized;
		/// <summary>The direction of v (zero for the zero vector), giving its length too.</summary>
		public static float3 GetNormalized(this in float3 v, out float magnitude)
		{
			magnitude = v.Magnitude;
			return magnitude > 0 ? v / magnitude : float3.Zero;
		}
		/// <summary>Keeps the direction and raises the length to the power.</summary>
		public static float3 PowMagnitude(this in float3 v, float power)
		{
			float3 direction = GetNormalized(v, out float magnitude);
			return direction * MathF.Pow(magnitude, power);
		}
		public static float3 Tan(this in float3 v) => new float3(MathF.Tan(v.x), MathF.Tan(v.y), MathF.Tan(v.z));
		/// <summary>Deadzone applied to each component on its own.</summary>
		public static float3 ElementWiseDeadzone(this in float3 v, in float3 deadzone) => new float3(Deadzone(v.x, deadzone.x), Deadzone(v.y, deadzone.y), Deadzone(v.z, deadzone.z));
		public static float3 ElementWiseDeadzone(this in float3 v, float deadzone) => new float3(Deadzone(v.x, deadzone), Deadzone(v.y, deadzone), Deadzone(v.z, deadzone));
		/// <summary>Lengths under the deadzone give zero; longer ones are rescaled to start from zero, keeping the direction.</summary>
		public static float3 RadialDeadzone(this in float3 v, float deadzone)
		{
			float3 direction = GetNormalized(v, out float magnitude);
			return direction * Deadzone(magnitude, deadzone);
		}
		/// <summary>Where the point lies along the line from a to b: 0 at a, 1 at b (unclamped).</summary>
		public static float LineInverseLerp(this in float3 a, in float3 b, in float3 point)
		{
			float3 direction = b - a;
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? 0 : Dot(point - a, direction) / sqr;
		}
		/// <summary>The part of v along the direction.</summary>
		public static float3 Project(this in float3 v, in float3 direction)
		{
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? float3.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static float3 Reject(this in float3 v, in float3 direction) => v - Project(v, direction);

		// float4
		public static float4 Min(this in float4 a, in float4 b) => new float4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static float4 Max(this in float4 a, in float4 b) => new float4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static float4 Min(this in float4 a, float b) => new float4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static float4 Max(this in float4 a, float b) => new float4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static float4 Min(this float a, in float4 b) => Min(b, a);
		public static float4 Max(this float a, in float4 b) => Max(b, a);
		public static float4 Clamp(this in float4 v, in float4 min, in float4 max) => new float4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static float4 Clamp(this in float4 v, float min, float max) => new float4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static float MinComponent(this in float4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static float MaxComponent(this in float4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static float4 Abs(this in float4 v) => new float4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));
		public static float Dot(this in float4 a, in float4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static float Distance(this in float4 a, in float4 b) => (a - b).Magnitude;
		public static float DistanceSqr(this in float4 a, in float4 b) => (a - b).SqrMagnitude;
		public static float4 Lerp(this in float4 a, in float4 b, float t) => a + (b - a) * Clamp01(t);
		public static float4 LerpUnclamped(this in float4 a, in float4 b, float t) => a + (b - a) * t;
		public static float4 Lerp(this in float4 a, in float4 b, in float4 t) => new float4(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y), Lerp(a.z, b.z, t.z), Lerp(a.w, b.w, t.w));
		public static float4 InverseLerp(this in float4 a, in float4 b, in float4 v) => new float4(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y), InverseLerp(a.z, b.z, v.z), InverseLerp(a.w, b.w, v.w));
		public static float4 Clamp01(this in float4 v) => new float4(Clamp01(v.x), Clamp01(v.y), Clamp01(v.z), Clamp01(v.w));
		public static float4 Floor(this in float4 v) => new float4(MathF.Floor(v.x), MathF.Floor(v.y), MathF.Floor(v.z), MathF.Floor(v.w));
		public static float4 Ceil(this in float4 v) => new float4(MathF.Ceiling(v.x), MathF.Ceiling(v.y), MathF.Ceiling(v.z), MathF.Ceiling(v.w));
		public static float4 Round(this in float4 v) => new float4(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z), MathF.Round(v.w));
		public static int4 FloorToInt(this in float4 v) => new int4(FloorToInt(v.x), FloorToInt(v.y), FloorToInt(v.z), FloorToInt(v.w));
		public static int4 CeilToInt(this in float4 v) => new int4(CeilToInt(v.x), CeilToInt(v.y), CeilToInt(v.z), CeilToInt(v.w));
		public static int4 RoundToInt(this in float4 v) => new int4(RoundToInt(v.x), RoundToInt(v.y), RoundToInt(v.z), RoundToInt(v.w));
		public static float4 Sign(this in float4 v) => new float4(Sign(v.x), Sign(v.y), Sign(v.z), Sign(v.w));
		public static float4 Pow(this in float4 v, float power) => new float4(MathF.Pow(v.x, power), MathF.Pow(v.y, power), MathF.Pow(v.z, power), MathF.Pow(v.w, power));
		public static float4 Repeat(this in float4 v, float length) => new float4(Repeat(v.x, length), Repeat(v.y, length), Repeat(v.z, length), Repeat(v.w, length));
		public static float4 Pack(this in float4 v) => v * (float)0.5 + (float)0.5;
		public static bool Approximately(this in float4 a, in float4 b, float epsilon = (float)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon) && Approximately(a.w, b.w, epsilon);
		public static bool IsValid(this in float4 v) => IsValid(v.x) && IsValid(v.y) && IsValid(v.z) && IsValid(v.w);
		public static float4 FilterInvalid(this in float4 v, in float4 fallback = default) => IsValid(v) ? v : fallback;
		public static float AvgComponent(this in float4 v) => (v.x + v.y + v.z + v.w) / 4;
		public static float Average(this in float4 v) => AvgComponent(v);
		public static float4 Average(this in float4 a, in float4 b) => (a + b) / 2;
		public static float4 Average(this in float4 a, in float4 b, in float4 c) => (a + b + c) / 3;
		public static float4 ClampMagnitude(this in float4 v, float max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static float4 ConstantLerp(this in float4 current, in float4 target, float maxDelta)
		{
			float4 delta = target - current;
			float distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static float4 SmoothLerp(this in float4 current, in float4 target, ref float4 intermediate, float lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		public static float4 Normalized(this in float4 v) => v.Normalized;
		/// <summary>The direction of v (zero for the zero vector), giving its length too.</summary>
		public static float4 GetNormalized(this in float4 v, out float magnitude)
		{
			magnitude = v.Magnitude;
			return magnitude > 0 ? v / magnitude : float4.Zero;
		}
		/// <summary>Keeps the direction and raises the length to the power.</summary>
		public static float4 PowMagnitude(this in float4 v, float power)
		{
			float4 direction = GetNormalized(v, out float magnitude);
			return direction * MathF.Pow(magnitude, power);
		}
		public static float4 Tan(this in float4 v) => new float4(MathF.Tan(v.x), MathF.Tan(v.y), MathF.Tan(v.z), MathF.Tan(v.w));
		/// <summary>Deadzone applied to each component on its own.</summary>
		public static float4 ElementWiseDeadzone(this in float4 v, in float4 deadzone) => new float4(Deadzone(v.x, deadzone.x), Deadzone(v.y, deadzone.y), Deadzone(v.z, deadzone.z), Deadzone(v.w, deadzone.w));
		public static float4 ElementWiseDeadzone(this in float4 v, float deadzone) => new float4(Deadzone(v.x, deadzone), Deadzone(v.y, deadzone), Deadzone(v.z, deadzone), Deadzone(v.w, deadzone));
		/// <summary>Lengths under the deadzone give zero; longer ones are rescaled to start from zero, keeping the direction.</summary>
		public static float4 RadialDeadzone(this in float4 v, float deadzone)
		{
			float4 direction = GetNormalized(v, out float magnitude);
			return direction * Deadzone(magnitude, deadzone);
		}
		/// <summary>Where the point lies along the line from a to b: 0 at a, 1 at b (unclamped).</summary>
		public static float LineInverseLerp(this in float4 a, in float4 b, in float4 point)
		{
			float4 direction = b - a;
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? 0 : Dot(point - a, direction) / sqr;
		}
		/// <summary>The part of v along the direction.</summary>
		public static float4 Project(this in float4 v, in float4 direction)
		{
			float sqr = direction.SqrMagnitude;
			return sqr <= 0 ? float4.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static float4 Reject(this in float4 v, in float4 direction) => v - Project(v, direction);

		// double2
		public static double2 Min(this in double2 a, in double2 b) => new double2(Min(a.x, b.x), Min(a.y, b.y));
		public static double2 Max(this in double2 a, in double2 b) => new double2(Max(a.x, b.x), Max(a.y, b.y));
		public static double2 Min(this in double2 a, double b) => new double2(Min(a.x, b), Min(a.y, b));
		public static double2 Max(this in double2 a, double b) => new double2(Max(a.x, b), Max(a.y, b));
		public static double2 Min(this double a, in double2 b) => Min(b, a);
		public static double2 Max(this double a, in double2 b) => Max(b, a);
		public static double2 Clamp(this in double2 v, in double2 min, in double2 max) => new double2(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y));
		public static double2 Clamp(this in double2 v, double min, double max) => new double2(Clamp(v.x, min, max), Clamp(v.y, min, max));
		public static double MinComponent(this in double2 v) => Min(v.x, v.y);
		public static double MaxComponent(this in double2 v) => Max(v.x, v.y);
		public static double2 Abs(this in double2 v) => new double2(Abs(v.x), Abs(v.y));
		public static double Dot(this in double2 a, in double2 b) => a.x * b.x + a.y * b.y;
		public static double Distance(this in double2 a, in double2 b) => (a - b).Magnitude;
		public static double DistanceSqr(this in double2 a, in double2 b) => (a - b).SqrMagnitude;
		public static double2 Lerp(this in double2 a, in double2 b, double t) => a + (b - a) * Clamp01(t);
		public static double2 LerpUnclamped(this in double2 a, in double2 b, double t) => a + (b - a) * t;
		public static double2 Lerp(this in double2 a, in double2 b, in double2 t) => new double2(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y));
		public static double2 InverseLerp(this in double2 a, in double2 b, in double2 v) => new double2(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y));
		public static double2 Clamp01(this in double2 v) => new double2(Clamp01(v.x), Clamp01(v.y));
		public static double2 Floor(this in double2 v) => new double2(Math.Floor(v.x), Math.Floor(v.y));
		public static double2 Ceil(this in double2 v) => new double2(Math.Ceiling(v.x), Math.Ceiling(v.y));
		public static double2 Round(this in double2 v) => new double2(Math.Round(v.x), Math.Round(v.y));
		public static int2 FloorToInt(this in double2 v) => new int2(FloorToInt(v.x), FloorToInt(v.y));
		public static int2 CeilToInt(this in double2 v) => new int2(CeilToInt(v.x), CeilToInt(v.y));
		public static int2 RoundToInt(this in double2 v) => new int2(RoundToInt(v.x), RoundToInt(v.y));
		public static double2 Sign(this in double2 v) => new double2(Sign(v.x), Sign(v.y));
		public static double2 Pow(this in double2 v, double power) => new double2(Math.Pow(v.x, power), Math.Pow(v.y, power));
		public static double2 Repeat(this in double2 v, double length) => new double2(Repeat(v.x, length), Repeat(v.y, length));
		public static double2 Pack(this in double2 v) => v * (double)0.5 + (double)0.5;
		public static bool Approximately(this in double2 a, in double2 b, double epsilon = (double)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon);
		public static bool IsValid(this in double2 v) => IsValid(v.x) && IsValid(v.y);
		public static double2 FilterInvalid(this in double2 v, in double2 fallback = default) => IsValid(v) ? v : fallback;
		public static double AvgComponent(this in double2 v) => (v.x + v.y) / 2;
		public static double Average(this in double2 v) => AvgComponent(v);
		public static double2 Average(this in double2 a, in double2 b) => (a + b) / 2;
		public static double2 Average(this in double2 a, in double2 b, in double2 c) => (a + b + c) / 3;
		public static double2 ClampMagnitude(this in double2 v, double max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static double2 ConstantLerp(this in double2 current, in double2 target, double maxDelta)
		{
			double2 delta = target - current;
			double distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static double2 SmoothLerp(this in double2 current, in double2 target, ref double2 intermediate, double lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		public static double2 Normalized(this in double2 v) => v.Normalized;
		/// <summary>The direction of v (zero for the zero vector), giving its length too.</summary>
		public static double2 GetNormalized(this in double2 v, out double magnitude)
		{
			magnitude = v.Magnitude;
			return magnitude > 0 ? v / magnitude : double2.Zero;
		}
		/// <summary>Keeps the direction and raises the length to the power.</summary>
		public static double2 PowMagnitude(this in double2 v, double power)
		{
			double2 direction = GetNormalized(v, out double magnitude);
			return direction * Math.Pow(magnitude, power);
		}
		public static double2 Tan(this in double2 v) => new double2(Math.Tan(v.x), Math.Tan(v.y));
		/// <summary>Deadzone applied to each component on its own.</summary>
		public static double2 ElementWiseDeadzone(this in double2 v, in double2 deadzone) => new double2(Deadzone(v.x, deadzone.x), Deadzone(v.y, deadzone.y));
		public static double2 ElementWiseDeadzone(this in double2 v, double deadzone) => new double2(Deadzone(v.x, deadzone), Deadzone(v.y, deadzone));
		/// <summary>Lengths under the deadzone give zero; longer ones are rescaled to start from zero, keeping the direction.</summary>
		public static double2 RadialDeadzone(this in double2 v, double deadzone)
		{
			double2 direction = GetNormalized(v, out double magnitude);
			return direction * Deadzone(magnitude, deadzone);
		}
		/// <summary>Where the point lies along the line from a to b: 0 at a, 1 at b (unclamped).</summary>
		public static double LineInverseLerp(this in double2 a, in double2 b, in double2 point)
		{
			double2 direction = b - a;
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? 0 : Dot(point - a, direction) / sqr;
		}
		/// <summary>The part of v along the direction.</summary>
		public static double2 Project(this in double2 v, in double2 direction)
		{
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? double2.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static double2 Reject(this in double2 v, in double2 direction) => v - Project(v, direction);

		// double3
		public static double3 Min(this in double3 a, in double3 b) => new double3(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z));
		public static double3 Max(this in double3 a, in double3 b) => new double3(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z));
		public static double3 Min(this in double3 a, double b) => new double3(Min(a.x, b), Min(a.y, b), Min(a.z, b));
		public static double3 Max(this in double3 a, double b) => new double3(Max(a.x, b), Max(a.y, b), Max(a.z, b));
		public static double3 Min(this double a, in double3 b) => Min(b, a);
		public static double3 Max(this double a, in double3 b) => Max(b, a);
		public static double3 Clamp(this in double3 v, in double3 min, in double3 max) => new double3(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z));
		public static double3 Clamp(this in double3 v, double min, double max) => new double3(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max));
		public static double MinComponent(this in double3 v) => Min(Min(v.x, v.y), v.z);
		public static double MaxComponent(this in double3 v) => Max(Max(v.x, v.y), v.z);
		public static double3 Abs(this in double3 v) => new double3(Abs(v.x), Abs(v.y), Abs(v.z));
		public static double Dot(this in double3 a, in double3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static double Distance(this in double3 a, in double3 b) => (a - b).Magnitude;
		public static double DistanceSqr(this in double3 a, in double3 b) => (a - b).SqrMagnitude;
		public static double3 Lerp(this in double3 a, in double3 b, double t) => a + (b - a) * Clamp01(t);
		public static double3 LerpUnclamped(this in double3 a, in double3 b, double t) => a + (b - a) * t;
		public static double3 Lerp(this in double3 a, in double3 b, in double3 t) => new double3(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y), Lerp(a.z, b.z, t.z));
		public static double3 InverseLerp(this in double3 a, in double3 b, in double3 v) => new double3(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y), InverseLerp(a.z, b.z, v.z));
		public static double3 Clamp01(this in double3 v) => new double3(Clamp01(v.x), Clamp01(v.y), Clamp01(v.z));
		public static double3 Floor(this in double3 v) => new double3(Math.Floor(v.x), Math.Floor(v.y), Math.Floor(v.z));
		public static double3 Ceil(this in double3 v) => new double3(Math.Ceiling(v.x), Math.Ceiling(v.y), Math.Ceiling(v.z));
		public static double3 Round(this in double3 v) => new double3(Math.Round(v.x), Math.Round(v.y), Math.Round(v.z));
		public static int3 FloorToInt(this in double3 v) => new int3(FloorToInt(v.x), FloorToInt(v.y), FloorToInt(v.z));
		public static int3 CeilToInt(this in double3 v) => new int3(CeilToInt(v.x), CeilToInt(v.y), CeilToInt(v.z));
		public static int3 RoundToInt(this in double3 v) => new int3(RoundToInt(v.x), RoundToInt(v.y), RoundToInt(v.z));
		public static double3 Sign(this in double3 v) => new double3(Sign(v.x), Sign(v.y), Sign(v.z));
		public static double3 Pow(this in double3 v, double power) => new double3(Math.Pow(v.x, power), Math.Pow(v.y, power), Math.Pow(v.z, power));
		public static double3 Repeat(this in double3 v, double length) => new double3(Repeat(v.x, length), Repeat(v.y, length), Repeat(v.z, length));
		public static double3 Pack(this in double3 v) => v * (double)0.5 + (double)0.5;
		public static bool Approximately(this in double3 a, in double3 b, double epsilon = (double)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon);
		public static bool IsValid(this in double3 v) => IsValid(v.x) && IsValid(v.y) && IsValid(v.z);
		public static double3 FilterInvalid(this in double3 v, in double3 fallback = default) => IsValid(v) ? v : fallback;
		public static double AvgComponent(this in double3 v) => (v.x + v.y + v.z) / 3;
		public static double Average(this in double3 v) => AvgComponent(v);
		public static double3 Average(this in double3 a, in double3 b) => (a + b) / 2;
		public static double3 Average(this in double3 a, in double3 b, in double3 c) => (a + b + c) / 3;
		public static double3 ClampMagnitude(this in double3 v, double max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static double3 ConstantLerp(this in double3 current, in double3 target, double maxDelta)
		{
			double3 delta = target - current;
			double distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static double3 SmoothLerp(this in double3 current, in double3 target, ref double3 intermediate, double lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		public static double3 Normalized(this in double3 v) => v.Normalized;
		/// <summary>The direction of v (zero for the zero vector), giving its length too.</summary>
		public static double3 GetNormalized(this in double3 v, out double magnitude)
		{
			magnitude = v.Magnitude;
			return magnitude > 0 ? v / magnitude : double3.Zero;
		}
		/// <summary>Keeps the direction and raises the length to the power.</summary>
		public static double3 PowMagnitude(this in double3 v, double power)
		{
			double3 direction = GetNormalized(v, out double magnitude);
			return direction * Math.Pow(magnitude, power);
		}
		public static double3 Tan(this in double3 v) => new double3(Math.Tan(v.x), Math.Tan(v.y), Math.Tan(v.z));
		/// <summary>Deadzone applied to each component on its own.</summary>
		public static double3 ElementWiseDeadzone(this in double3 v, in double3 deadzone) => new double3(Deadzone(v.x, deadzone.x), Deadzone(v.y, deadzone.y), Deadzone(v.z, deadzone.z));
		public static double3 ElementWiseDeadzone(this in double3 v, double deadzone) => new double3(Deadzone(v.x, deadzone), Deadzone(v.y, deadzone), Deadzone(v.z, deadzone));
		/// <summary>Lengths under the deadzone give zero; longer ones are rescaled to start from zero, keeping the direction.</summary>
		public static double3 RadialDeadzone(this in double3 v, double deadzone)
		{
			double3 direction = GetNormalized(v, out double magnitude);
			return direction * Deadzone(magnitude, deadzone);
		}
		/// <summary>Where the point lies along the line from a to b: 0 at a, 1 at b (unclamped).</summary>
		public static double LineInverseLerp(this in double3 a, in double3 b, in double3 point)
		{
			double3 direction = b - a;
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? 0 : Dot(point - a, direction) / sqr;
		}
		/// <summary>The part of v along the direction.</summary>
		public static double3 Project(this in double3 v, in double3 direction)
		{
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? double3.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static double3 Reject(this in double3 v, in double3 direction) => v - Project(v, direction);

		// double4
		public static double4 Min(this in double4 a, in double4 b) => new double4(Min(a.x, b.x), Min(a.y, b.y), Min(a.z, b.z), Min(a.w, b.w));
		public static double4 Max(this in double4 a, in double4 b) => new double4(Max(a.x, b.x), Max(a.y, b.y), Max(a.z, b.z), Max(a.w, b.w));
		public static double4 Min(this in double4 a, double b) => new double4(Min(a.x, b), Min(a.y, b), Min(a.z, b), Min(a.w, b));
		public static double4 Max(this in double4 a, double b) => new double4(Max(a.x, b), Max(a.y, b), Max(a.z, b), Max(a.w, b));
		public static double4 Min(this double a, in double4 b) => Min(b, a);
		public static double4 Max(this double a, in double4 b) => Max(b, a);
		public static double4 Clamp(this in double4 v, in double4 min, in double4 max) => new double4(Clamp(v.x, min.x, max.x), Clamp(v.y, min.y, max.y), Clamp(v.z, min.z, max.z), Clamp(v.w, min.w, max.w));
		public static double4 Clamp(this in double4 v, double min, double max) => new double4(Clamp(v.x, min, max), Clamp(v.y, min, max), Clamp(v.z, min, max), Clamp(v.w, min, max));
		public static double MinComponent(this in double4 v) => Min(Min(Min(v.x, v.y), v.z), v.w);
		public static double MaxComponent(this in double4 v) => Max(Max(Max(v.x, v.y), v.z), v.w);
		public static double4 Abs(this in double4 v) => new double4(Abs(v.x), Abs(v.y), Abs(v.z), Abs(v.w));
		public static double Dot(this in double4 a, in double4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static double Distance(this in double4 a, in double4 b) => (a - b).Magnitude;
		public static double DistanceSqr(this in double4 a, in double4 b) => (a - b).SqrMagnitude;
		public static double4 Lerp(this in double4 a, in double4 b, double t) => a + (b - a) * Clamp01(t);
		public static double4 LerpUnclamped(this in double4 a, in double4 b, double t) => a + (b - a) * t;
		public static double4 Lerp(this in double4 a, in double4 b, in double4 t) => new double4(Lerp(a.x, b.x, t.x), Lerp(a.y, b.y, t.y), Lerp(a.z, b.z, t.z), Lerp(a.w, b.w, t.w));
		public static double4 InverseLerp(this in double4 a, in double4 b, in double4 v) => new double4(InverseLerp(a.x, b.x, v.x), InverseLerp(a.y, b.y, v.y), InverseLerp(a.z, b.z, v.z), InverseLerp(a.w, b.w, v.w));
		public static double4 Clamp01(this in double4 v) => new double4(Clamp01(v.x), Clamp01(v.y), Clamp01(v.z), Clamp01(v.w));
		public static double4 Floor(this in double4 v) => new double4(Math.Floor(v.x), Math.Floor(v.y), Math.Floor(v.z), Math.Floor(v.w));
		public static double4 Ceil(this in double4 v) => new double4(Math.Ceiling(v.x), Math.Ceiling(v.y), Math.Ceiling(v.z), Math.Ceiling(v.w));
		public static double4 Round(this in double4 v) => new double4(Math.Round(v.x), Math.Round(v.y), Math.Round(v.z), Math.Round(v.w));
		public static int4 FloorToInt(this in double4 v) => new int4(FloorToInt(v.x), FloorToInt(v.y), FloorToInt(v.z), FloorToInt(v.w));
		public static int4 CeilToInt(this in double4 v) => new int4(CeilToInt(v.x), CeilToInt(v.y), CeilToInt(v.z), CeilToInt(v.w));
		public static int4 RoundToInt(this in double4 v) => new int4(RoundToInt(v.x), RoundToInt(v.y), RoundToInt(v.z), RoundToInt(v.w));
		public static double4 Sign(this in double4 v) => new double4(Sign(v.x), Sign(v.y), Sign(v.z), Sign(v.w));
		public static double4 Pow(this in double4 v, double power) => new double4(Math.Pow(v.x, power), Math.Pow(v.y, power), Math.Pow(v.z, power), Math.Pow(v.w, power));
		public static double4 Repeat(this in double4 v, double length) => new double4(Repeat(v.x, length), Repeat(v.y, length), Repeat(v.z, length), Repeat(v.w, length));
		public static double4 Pack(this in double4 v) => v * (double)0.5 + (double)0.5;
		public static bool Approximately(this in double4 a, in double4 b, double epsilon = (double)1e-6) => Approximately(a.x, b.x, epsilon) && Approximately(a.y, b.y, epsilon) && Approximately(a.z, b.z, epsilon) && Approximately(a.w, b.w, epsilon);
		public static bool IsValid(this in double4 v) => IsValid(v.x) && IsValid(v.y) && IsValid(v.z) && IsValid(v.w);
		public static double4 FilterInvalid(this in double4 v, in double4 fallback = default) => IsValid(v) ? v : fallback;
		public static double AvgComponent(this in double4 v) => (v.x + v.y + v.z + v.w) / 4;
		public static double Average(this in double4 v) => AvgComponent(v);
		public static double4 Average(this in double4 a, in double4 b) => (a + b) / 2;
		public static double4 Average(this in double4 a, in double4 b, in double4 c) => (a + b + c) / 3;
		public static double4 ClampMagnitude(this in double4 v, double max) => v.SqrMagnitude > max * max ? v.Normalized * max : v;
		public static double4 ConstantLerp(this in double4 current, in double4 target, double maxDelta)
		{
			double4 delta = target - current;
			double distance = delta.Magnitude;
			return distance <= maxDelta ? target : current + delta / distance * maxDelta;
		}
		public static double4 SmoothLerp(this in double4 current, in double4 target, ref double4 intermediate, double lerp)
		{
			intermediate = Lerp(intermediate, target, lerp);
			return Lerp(current, intermediate, lerp);
		}
		public static double4 Normalized(this in double4 v) => v.Normalized;
		/// <summary>The direction of v (zero for the zero vector), giving its length too.</summary>
		public static double4 GetNormalized(this in double4 v, out double magnitude)
		{
			magnitude = v.Magnitude;
			return magnitude > 0 ? v / magnitude : double4.Zero;
		}
		/// <summary>Keeps the direction and raises the length to the power.</summary>
		public static double4 PowMagnitude(this in double4 v, double power)
		{
			double4 direction = GetNormalized(v, out double magnitude);
			return direction * Math.Pow(magnitude, power);
		}
		public static double4 Tan(this in double4 v) => new double4(Math.Tan(v.x), Math.Tan(v.y), Math.Tan(v.z), Math.Tan(v.w));
		/// <summary>Deadzone applied to each component on its own.</summary>
		public static double4 ElementWiseDeadzone(this in double4 v, in double4 deadzone) => new double4(Deadzone(v.x, deadzone.x), Deadzone(v.y, deadzone.y), Deadzone(v.z, deadzone.z), Deadzone(v.w, deadzone.w));
		public static double4 ElementWiseDeadzone(this in double4 v, double deadzone) => new double4(Deadzone(v.x, deadzone), Deadzone(v.y, deadzone), Deadzone(v.z, deadzone), Deadzone(v.w, deadzone));
		/// <summary>Lengths under the deadzone give zero; longer ones are rescaled to start from zero, keeping the direction.</summary>
		public static double4 RadialDeadzone(this in double4 v, double deadzone)
		{
			double4 direction = GetNormalized(v, out double magnitude);
			return direction * Deadzone(magnitude, deadzone);
		}
		/// <summary>Where the point lies along the line from a to b: 0 at a, 1 at b (unclamped).</summary>
		public static double LineInverseLerp(this in double4 a, in double4 b, in double4 point)
		{
			double4 direction = b - a;
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? 0 : Dot(point - a, direction) / sqr;
		}
		/// <summary>The part of v along the direction.</summary>
		public static double4 Project(this in double4 v, in double4 direction)
		{
			double sqr = direction.SqrMagnitude;
			return sqr <= 0 ? double4.Zero : direction * (Dot(v, direction) / sqr);
		}
		/// <summary>The part of v at a right angle to the direction.</summary>
		public static double4 Reject(this in double4 v, in double4 direction) => v - Project(v, direction);
	}
}
