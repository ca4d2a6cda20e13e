using Elements.Core;

namespace FenrefenEngine;

public static partial class Caster<I, O>
{
    private sealed partial class CastFunctions
    {
        /// <summary>
        /// Goes from three components to two through the explicit ulong3 to ulong2 operator, which
        /// alone fixes how the three inputs map onto the two outputs.
        /// </summary>
        internal ulong2 Ulong3ToUlong2(ulong3 i)
        {
            return (ulong2)i;
        }

        /// <summary>
        /// Narrows the element type from ulong to byte with the explicit operator; components above
        /// 255 do not fit in a byte, and the operator decides what they become.
        /// </summary>
        internal byte3 Ulong3ToByte3(ulong3 i)
        {
            return (byte3)i;
        }

        /// <summary>
        /// Components above 65535 exceed the ushort range; the explicit operator, not this method,
        /// decides their stored value.
        /// </summary>
        internal ushort3 Ulong3ToUshort3(ulong3 i)
        {
            return (ushort3)i;
        }

        internal uint3 Ulong3ToUint3(ulong3 i)
        {
            return (uint3)i;
        }

        /// <summary>
        /// Same-type case: the argument comes back unchanged and no operator runs.
        /// </summary>
        internal ulong3 Ulong3ToUlong3(ulong3 i)
        {
            return i;
        }

        /// <summary>
        /// Components above 127 do not fit in sbyte, so their result depends entirely on the
        /// explicit operator.
        /// </summary>
        internal sbyte3 Ulong3ToSbyte3(ulong3 i)
        {
            return (sbyte3)i;
        }

        internal short3 Ulong3ToShort3(ulong3 i)
        {
            return (short3)i;
        }

        internal int3 Ulong3ToInt3(ulong3 i)
        {
            return (int3)i;
        }

        /// <summary>
        /// Needs a cast because ulong components above 9223372036854775807 lie outside the long
        /// range.
        /// </summary>
        internal long3 Ulong3ToLong3(ulong3 i)
        {
            return (long3)i;
        }

        /// <summary>
        /// No cast appears, so this compiles only while Elements.Core defines an implicit ulong3 to
        /// float3 conversion; if that conversion were removed, this line would need an explicit
        /// cast.
        /// </summary>
        internal float3 Ulong3ToFloat3(ulong3 i)
        {
            return i;
        }

        internal double3 Ulong3ToDouble3(ulong3 i)
        {
            return i;
        }

        /// <summary>
        /// Relies on an implicit ulong3 to ulong4 conversion; that operator also decides the value
        /// given to the fourth component.
        /// </summary>
        internal ulong4 Ulong3ToUlong4(ulong3 i)
        {
            return i;
        }

        /// <summary>
        /// Drops to two components through the explicit sbyte3 to sbyte2 operator.
        /// </summary>
        internal sbyte2 Sbyte3ToSbyte2(sbyte3 i)
        {
            return (sbyte2)i;
        }

        /// <summary>
        /// Negative components such as -1 have no byte counterpart; the explicit operator decides
        /// what they become.
        /// </summary>
        internal byte3 Sbyte3ToByte3(sbyte3 i)
        {
            return (byte3)i;
        }

        internal ushort3 Sbyte3ToUshort3(sbyte3 i)
        {
            return (ushort3)i;
        }

        internal uint3 Sbyte3ToUint3(sbyte3 i)
        {
            return (uint3)i;
        }

        /// <summary>
        /// Even though ulong is wider, a negative sbyte such as -5 has no ulong value, and the
        /// cast's operator decides the result.
        /// </summary>
        internal ulong3 Sbyte3ToUlong3(sbyte3 i)
        {
            return (ulong3)i;
        }

        internal sbyte3 Sbyte3ToSbyte3(sbyte3 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit conversion: every sbyte value from -128 to 127 also lies within the short
        /// range.
        /// </summary>
        internal short3 Sbyte3ToShort3(sbyte3 i)
        {
            return i;
        }

        internal int3 Sbyte3ToInt3(sbyte3 i)
        {
            return i;
        }

        internal long3 Sbyte3ToLong3(sbyte3 i)
        {
            return i;
        }

        internal float3 Sbyte3ToFloat3(sbyte3 i)
        {
            return i;
        }

        internal double3 Sbyte3ToDouble3(sbyte3 i)
        {
            return i;
        }

        /// <summary>
        /// Grows to four components through an implicit conversion, which supplies the extra
        /// component.
        /// </summary>
        internal sbyte4 Sbyte3ToSbyte4(sbyte3 i)
        {
            return i;
        }

        /// <summary>
        /// Uses the explicit short3 to short2 operator to reduce the component count.
        /// </summary>
        internal short2 Short3ToShort2(short3 i)
        {
            return (short2)i;
        }

        /// <summary>
        /// Values such as 300 or -1 fall outside 0 to 255, so this result depends on the explicit
        /// operator.
        /// </summary>
        internal byte3 Short3ToByte3(short3 i)
        {
            return (byte3)i;
        }

        internal ushort3 Short3ToUshort3(short3 i)
        {
            return (ushort3)i;
        }

        internal uint3 Short3ToUint3(short3 i)
        {
            return (uint3)i;
        }

        internal ulong3 Short3ToUlong3(short3 i)
        {
            return (ulong3)i;
        }

        /// <summary>
        /// Only -128 to 127 fits in sbyte; larger short components go through the explicit
        /// operator's handling.
        /// </summary>
        internal sbyte3 Short3ToSbyte3(short3 i)
        {
            return (sbyte3)i;
        }

        internal short3 Short3ToShort3(short3 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit widening; every short value fits in an int.
        /// </summary>
        internal int3 Short3ToInt3(short3 i)
        {
            return i;
        }

        internal long3 Short3ToLong3(short3 i)
        {
            return i;
        }

        internal float3 Short3ToFloat3(short3 i)
        {
            return i;
        }

        internal double3 Short3ToDouble3(short3 i)
        {
            return i;
        }

        internal short4 Short3ToShort4(short3 i)
        {
            return i;
        }

        /// <summary>
        /// The explicit int3 to int2 operator alone determines which input values remain.
        /// </summary>
        internal int2 Int3ToInt2(int3 i)
        {
            return (int2)i;
        }

        internal byte3 Int3ToByte3(int3 i)
        {
            return (byte3)i;
        }

        internal ushort3 Int3ToUshort3(int3 i)
        {
            return (ushort3)i;
        }

        internal uint3 Int3ToUint3(int3 i)
        {
            return (uint3)i;
        }

        internal ulong3 Int3ToUlong3(int3 i)
        {
            return (ulong3)i;
        }

        internal sbyte3 Int3ToSbyte3(int3 i)
        {
            return (sbyte3)i;
        }

        /// <summary>
        /// Components outside -32768 to 32767 cannot be held by short, so their result comes from
        /// the explicit operator.
        /// </summary>
        internal short3 Int3ToShort3(int3 i)
        {
            return (short3)i;
        }

        internal int3 Int3ToInt3(int3 i)
        {
            return i;
        }

        internal long3 Int3ToLong3(int3 i)
        {
            return i;
        }

        /// <summary>
        /// Compiles through an implicit conversion; a float cannot hold every int exactly, with
        /// 16777217 as the smallest int it cannot represent.
        /// </summary>
        internal float3 Int3ToFloat3(int3 i)
        {
            return i;
        }

        internal double3 Int3ToDouble3(int3 i)
        {
            return i;
        }

        internal int4 Int3ToInt4(int3 i)
        {
            return i;
        }

        /// <summary>
        /// Reduces a long3 to two components through the explicit operator.
        /// </summary>
        internal long2 Long3ToLong2(long3 i)
        {
            return (long2)i;
        }

        internal byte3 Long3ToByte3(long3 i)
        {
            return (byte3)i;
        }

        internal ushort3 Long3ToUshort3(long3 i)
        {
            return (ushort3)i;
        }

        internal uint3 Long3ToUint3(long3 i)
        {
            return (uint3)i;
        }

        internal ulong3 Long3ToUlong3(long3 i)
        {
            return (ulong3)i;
        }

        internal sbyte3 Long3ToSbyte3(long3 i)
        {
            return (sbyte3)i;
        }

        internal short3 Long3ToShort3(long3 i)
        {
            return (short3)i;
        }

        /// <summary>
        /// Components outside the int range of -2147483648 to 2147483647 are handled by the
        /// explicit operator.
        /// </summary>
        internal int3 Long3ToInt3(long3 i)
        {
            return (int3)i;
        }

        internal long3 Long3ToLong3(long3 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit long3 to float3 path; if components end up as float, large values such as
        /// 16777217 cannot be stored exactly.
        /// </summary>
        internal float3 Long3ToFloat3(long3 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit conversion; a double holds every integer exactly only up to 9007199254740992.
        /// </summary>
        internal double3 Long3ToDouble3(long3 i)
        {
            return i;
        }

        internal long4 Long3ToLong4(long3 i)
        {
            return i;
        }

        /// <summary>
        /// The explicit float3 to float2 operator decides how three components become two.
        /// </summary>
        internal float2 Float3ToFloat2(float3 i)
        {
            return (float2)i;
        }

        /// <summary>
        /// Fractional, negative, over-255 or NaN components are all handled by the explicit
        /// operator, since none has a direct byte value.
        /// </summary>
        internal byte3 Float3ToByte3(float3 i)
        {
            return (byte3)i;
        }

        internal ushort3 Float3ToUshort3(float3 i)
        {
            return (ushort3)i;
        }

        internal uint3 Float3ToUint3(float3 i)
        {
            return (uint3)i;
        }

        internal ulong3 Float3ToUlong3(float3 i)
        {
            return (ulong3)i;
        }

        internal sbyte3 Float3ToSbyte3(float3 i)
        {
            return (sbyte3)i;
        }

        internal short3 Float3ToShort3(float3 i)
        {
            return (short3)i;
        }

        /// <summary>
        /// Floats such as 2.7 or NaN have no exact int, so the explicit operator's rounding and
        /// range rules decide the result.
        /// </summary>
        internal int3 Float3ToInt3(float3 i)
        {
            return (int3)i;
        }

        internal long3 Float3ToLong3(float3 i)
        {
            return (long3)i;
        }

        internal float3 Float3ToFloat3(float3 i)
        {
            return i;
        }

        /// <summary>
        /// Widening from float to double needs no cast, because an implicit float3 to double3
        /// conversion exists.
        /// </summary>
        internal double3 Float3ToDouble3(float3 i)
        {
            return i;
        }

        /// <summary>
        /// Gains a fourth component through an implicit conversion that also chooses that
        /// component's value.
        /// </summary>
        internal float4 Float3ToFloat4(float3 i)
        {
            return i;
        }

        /// <summary>
        /// The explicit double3 to double2 operator performs the reduction.
        /// </summary>
        internal double2 Double3ToDouble2(double3 i)
        {
            return (double2)i;
        }

        internal byte3 Double3ToByte3(double3 i)
        {
            return (byte3)i;
        }

        internal ushort3 Double3ToUshort3(double3 i)
        {
            return (ushort3)i;
        }

        internal uint3 Double3ToUint3(double3 i)
        {
            return (uint3)i;
        }

        internal ulong3 Double3ToUlong3(double3 i)
        {
            return (ulong3)i;
        }

        internal sbyte3 Double3ToSbyte3(double3 i)
        {
            return (sbyte3)i;
        }

        internal short3 Double3ToShort3(double3 i)
        {
            return (short3)i;
        }

        internal int3 Double3ToInt3(double3 i)
        {
            return (int3)i;
        }

        internal long3 Double3ToLong3(double3 i)
        {
            return (long3)i;
        }

        /// <summary>
        /// Unlike the implicit float3 to double3 direction, going from double to float needs an
        /// explicit cast here.
        /// </summary>
        internal float3 Double3ToFloat3(double3 i)
        {
            return (float3)i;
        }

        internal double3 Double3ToDouble3(double3 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit double3 to double4 conversion; that operator sets the added component.
        /// </summary>
        internal double4 Double3ToDouble4(double3 i)
        {
            return i;
        }

        /// <summary>
        /// Reduces four flags to two through the explicit bool4 to bool2 operator.
        /// </summary>
        internal bool2 Bool4ToBool2(bool4 i)
        {
            return (bool2)i;
        }

        /// <summary>
        /// The explicit bool4 to bool3 operator picks the three flags that are kept.
        /// </summary>
        internal bool3 Bool4ToBool3(bool4 i)
        {
            return (bool3)i;
        }

        /// <summary>
        /// Identity case for bool4, returning the argument untouched.
        /// </summary>
        internal bool4 Bool4ToBool4(bool4 i)
        {
            return i;
        }

        /// <summary>
        /// Goes from four bytes to two through the explicit operator.
        /// </summary>
        internal byte2 Byte4ToByte2(byte4 i)
        {
            return (byte2)i;
        }

        internal byte3 Byte4ToByte3(byte4 i)
        {
            return (byte3)i;
        }

        internal byte4 Byte4ToByte4(byte4 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit widening; every byte from 0 to 255 fits in a ushort.
        /// </summary>
        internal ushort4 Byte4ToUshort4(byte4 i)
        {
            return i;
        }

        internal uint4 Byte4ToUint4(byte4 i)
        {
            return i;
        }

        internal ulong4 Byte4ToUlong4(byte4 i)
        {
            return i;
        }

        /// <summary>
        /// Bytes from 128 to 255 exceed sbyte's maximum of 127, so their result depends on the
        /// explicit operator.
        /// </summary>
        internal sbyte4 Byte4ToSbyte4(byte4 i)
        {
            return (sbyte4)i;
        }

        internal short4 Byte4ToShort4(byte4 i)
        {
            return i;
        }

        internal int4 Byte4ToInt4(byte4 i)
        {
            return i;
        }

        internal long4 Byte4ToLong4(byte4 i)
        {
            return i;
        }

        internal float4 Byte4ToFloat4(byte4 i)
        {
            return i;
        }

        internal double4 Byte4ToDouble4(byte4 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit byte4 to color32 conversion; that operator decides how the four bytes are
        /// assigned to the color.
        /// </summary>
        internal color32 Byte4ToColor32(byte4 i)
        {
            return i;
        }

        /// <summary>
        /// Uses the explicit ushort4 to ushort2 operator to keep two components.
        /// </summary>
        internal ushort2 Ushort4ToUshort2(ushort4 i)
        {
            return (ushort2)i;
        }

        internal ushort3 Ushort4ToUshort3(ushort4 i)
        {
            return (ushort3)i;
        }

        /// <summary>
        /// Components above 255 lie outside the byte range and go through the explicit operator's
        /// handling.
        /// </summary>
        internal byte4 Ushort4ToByte4(ushort4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Ushort4ToUshort4(ushort4 i)
        {
            return i;
        }

        internal uint4 Ushort4ToUint4(ushort4 i)
        {
            return i;
        }

        internal ulong4 Ushort4ToUlong4(ushort4 i)
        {
            return i;
        }

        internal sbyte4 Ushort4ToSbyte4(ushort4 i)
        {
            return (sbyte4)i;
        }

        /// <summary>
        /// Values from 32768 to 65535 exceed short's maximum of 32767, so an explicit cast is used.
        /// </summary>
        internal short4 Ushort4ToShort4(ushort4 i)
        {
            return (short4)i;
        }

        /// <summary>
        /// Implicit widening; every ushort value fits in an int.
        /// </summary>
        internal int4 Ushort4ToInt4(ushort4 i)
        {
            return i;
        }

        internal long4 Ushort4ToLong4(ushort4 i)
        {
            return i;
        }

        internal float4 Ushort4ToFloat4(ushort4 i)
        {
            return i;
        }

        internal double4 Ushort4ToDouble4(ushort4 i)
        {
            return i;
        }

        /// <summary>
        /// Reduces the component count through the explicit uint4 to uint2 operator.
        /// </summary>
        internal uint2 Uint4ToUint2(uint4 i)
        {
            return (uint2)i;
        }

        internal uint3 Uint4ToUint3(uint4 i)
        {
            return (uint3)i;
        }

        internal byte4 Uint4ToByte4(uint4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Uint4ToUshort4(uint4 i)
        {
            return (ushort4)i;
        }

        internal uint4 Uint4ToUint4(uint4 i)
        {
            return i;
        }

        internal ulong4 Uint4ToUlong4(uint4 i)
        {
            return i;
        }

        internal sbyte4 Uint4ToSbyte4(uint4 i)
        {
            return (sbyte4)i;
        }

        internal short4 Uint4ToShort4(uint4 i)
        {
            return (short4)i;
        }

        /// <summary>
        /// Components above 2147483647 cannot be stored as int; the explicit operator decides their
        /// value.
        /// </summary>
        internal int4 Uint4ToInt4(uint4 i)
        {
            return (int4)i;
        }

        /// <summary>
        /// Implicit widening; every uint value fits in a long.
        /// </summary>
        internal long4 Uint4ToLong4(uint4 i)
        {
            return i;
        }

        internal float4 Uint4ToFloat4(uint4 i)
        {
            return i;
        }

        internal double4 Uint4ToDouble4(uint4 i)
        {
            return i;
        }

        /// <summary>
        /// The explicit ulong4 to ulong2 operator chooses which two components remain.
        /// </summary>
        internal ulong2 Ulong4ToUlong2(ulong4 i)
        {
            return (ulong2)i;
        }

        internal ulong3 Ulong4ToUlong3(ulong4 i)
        {
            return (ulong3)i;
        }

        internal byte4 Ulong4ToByte4(ulong4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Ulong4ToUshort4(ulong4 i)
        {
            return (ushort4)i;
        }

        internal uint4 Ulong4ToUint4(ulong4 i)
        {
            return (uint4)i;
        }

        internal ulong4 Ulong4ToUlong4(ulong4 i)
        {
            return i;
        }

        internal sbyte4 Ulong4ToSbyte4(ulong4 i)
        {
            return (sbyte4)i;
        }

        internal short4 Ulong4ToShort4(ulong4 i)
        {
            return (short4)i;
        }

        internal int4 Ulong4ToInt4(ulong4 i)
        {
            return (int4)i;
        }

        /// <summary>
        /// Values above 9223372036854775807 exceed the long range, so this path needs the explicit
        /// cast.
        /// </summary>
        internal long4 Ulong4ToLong4(ulong4 i)
        {
            return (long4)i;
        }

        /// <summary>
        /// Compiles only because an implicit ulong4 to float4 conversion exists.
        /// </summary>
        internal float4 Ulong4ToFloat4(ulong4 i)
        {
            return i;
        }

        internal double4 Ulong4ToDouble4(ulong4 i)
        {
            return i;
        }

        /// <summary>
        /// Reduces four sbyte components to two through the explicit operator.
        /// </summary>
        internal sbyte2 Sbyte4ToSbyte2(sbyte4 i)
        {
            return (sbyte2)i;
        }

        internal sbyte3 Sbyte4ToSbyte3(sbyte4 i)
        {
            return (sbyte3)i;
        }

        /// <summary>
        /// Negative components have no byte value, so the explicit operator decides what they
        /// become.
        /// </summary>
        internal byte4 Sbyte4ToByte4(sbyte4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Sbyte4ToUshort4(sbyte4 i)
        {
            return (ushort4)i;
        }

        internal uint4 Sbyte4ToUint4(sbyte4 i)
        {
            return (uint4)i;
        }

        internal ulong4 Sbyte4ToUlong4(sbyte4 i)
        {
            return (ulong4)i;
        }

        internal sbyte4 Sbyte4ToSbyte4(sbyte4 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit widening; every sbyte value fits in a short.
        /// </summary>
        internal short4 Sbyte4ToShort4(sbyte4 i)
        {
            return i;
        }

        internal int4 Sbyte4ToInt4(sbyte4 i)
        {
            return i;
        }

        internal long4 Sbyte4ToLong4(sbyte4 i)
        {
            return i;
        }

        internal float4 Sbyte4ToFloat4(sbyte4 i)
        {
            return i;
        }

        internal double4 Sbyte4ToDouble4(sbyte4 i)
        {
            return i;
        }

        /// <summary>
        /// The explicit short4 to short2 operator performs the reduction.
        /// </summary>
        internal short2 Short4ToShort2(short4 i)
        {
            return (short2)i;
        }

        internal short3 Short4ToShort3(short4 i)
        {
            return (short3)i;
        }

        internal byte4 Short4ToByte4(short4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Short4ToUshort4(short4 i)
        {
            return (ushort4)i;
        }

        /// <summary>
        /// Negative shorts such as -1 have no uint value; the explicit operator decides the
        /// outcome.
        /// </summary>
        internal uint4 Short4ToUint4(short4 i)
        {
            return (uint4)i;
        }

        internal ulong4 Short4ToUlong4(short4 i)
        {
            return (ulong4)i;
        }

        internal sbyte4 Short4ToSbyte4(short4 i)
        {
            return (sbyte4)i;
        }

        internal short4 Short4ToShort4(short4 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit widening from short to int components.
        /// </summary>
        internal int4 Short4ToInt4(short4 i)
        {
            return i;
        }

        internal long4 Short4ToLong4(short4 i)
        {
            return i;
        }

        internal float4 Short4ToFloat4(short4 i)
        {
            return i;
        }

        internal double4 Short4ToDouble4(short4 i)
        {
            return i;
        }

        /// <summary>
        /// Keeps two of four components according to the explicit int4 to int2 operator.
        /// </summary>
        internal int2 Int4ToInt2(int4 i)
        {
            return (int2)i;
        }

        internal int3 Int4ToInt3(int4 i)
        {
            return (int3)i;
        }

        internal byte4 Int4ToByte4(int4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Int4ToUshort4(int4 i)
        {
            return (ushort4)i;
        }

        internal uint4 Int4ToUint4(int4 i)
        {
            return (uint4)i;
        }

        internal ulong4 Int4ToUlong4(int4 i)
        {
            return (ulong4)i;
        }

        /// <summary>
        /// Only -128 to 127 fits in sbyte, so larger components depend on the explicit operator.
        /// </summary>
        internal sbyte4 Int4ToSbyte4(int4 i)
        {
            return (sbyte4)i;
        }

        internal short4 Int4ToShort4(int4 i)
        {
            return (short4)i;
        }

        internal int4 Int4ToInt4(int4 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit widening; every int fits in a long.
        /// </summary>
        internal long4 Int4ToLong4(int4 i)
        {
            return i;
        }

        internal float4 Int4ToFloat4(int4 i)
        {
            return i;
        }

        internal double4 Int4ToDouble4(int4 i)
        {
            return i;
        }

        /// <summary>
        /// Reduces long4 to two components through the explicit operator.
        /// </summary>
        internal long2 Long4ToLong2(long4 i)
        {
            return (long2)i;
        }

        internal long3 Long4ToLong3(long4 i)
        {
            return (long3)i;
        }

        internal byte4 Long4ToByte4(long4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Long4ToUshort4(long4 i)
        {
            return (ushort4)i;
        }

        internal uint4 Long4ToUint4(long4 i)
        {
            return (uint4)i;
        }

        internal ulong4 Long4ToUlong4(long4 i)
        {
            return (ulong4)i;
        }

        internal sbyte4 Long4ToSbyte4(long4 i)
        {
            return (sbyte4)i;
        }

        internal short4 Long4ToShort4(long4 i)
        {
            return (short4)i;
        }

        /// <summary>
        /// Components outside the int range are handled by the explicit long4 to int4 operator.
        /// </summary>
        internal int4 Long4ToInt4(long4 i)
        {
            return (int4)i;
        }

        internal long4 Long4ToLong4(long4 i)
        {
            return i;
        }

        /// <summary>
        /// Relies on an implicit long4 to float4 conversion, where exactness depends on that
        /// operator.
        /// </summary>
        internal float4 Long4ToFloat4(long4 i)
        {
            return i;
        }

        internal double4 Long4ToDouble4(long4 i)
        {
            return i;
        }

        /// <summary>
        /// The explicit float4 to float2 operator decides which two components remain.
        /// </summary>
        internal float2 Float4ToFloat2(float4 i)
        {
            return (float2)i;
        }

        internal float3 Float4ToFloat3(float4 i)
        {
            return (float3)i;
        }

        internal byte4 Float4ToByte4(float4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Float4ToUshort4(float4 i)
        {
            return (ushort4)i;
        }

        internal uint4 Float4ToUint4(float4 i)
        {
            return (uint4)i;
        }

        internal ulong4 Float4ToUlong4(float4 i)
        {
            return (ulong4)i;
        }

        internal sbyte4 Float4ToSbyte4(float4 i)
        {
            return (sbyte4)i;
        }

        internal short4 Float4ToShort4(float4 i)
        {
            return (short4)i;
        }

        /// <summary>
        /// Fractional parts, NaN and out-of-range floats all go through the explicit operator's
        /// rules.
        /// </summary>
        internal int4 Float4ToInt4(float4 i)
        {
            return (int4)i;
        }

        internal long4 Float4ToLong4(float4 i)
        {
            return (long4)i;
        }

        internal float4 Float4ToFloat4(float4 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit float to double widening for all four components.
        /// </summary>
        internal double4 Float4ToDouble4(float4 i)
        {
            return i;
        }

        /// <summary>
        /// Reinterprets four floats as a quaternion with an explicit cast; any normalization or
        /// component ordering belongs to that operator.
        /// </summary>
        internal floatQ Float4ToFloatQ(float4 i)
        {
            return (floatQ)i;
        }

        /// <summary>
        /// Color takes a float4 implicitly, while colorX in the next method needs an explicit cast.
        /// </summary>
        internal color Float4ToColor(float4 i)
        {
            return i;
        }

        /// <summary>
        /// Requires an explicit float4 to colorX operator, unlike the implicit path to color above.
        /// </summary>
        internal colorX Float4ToColorX(float4 i)
        {
            return (colorX)i;
        }

        /// <summary>
        /// Uses the explicit double4 to double2 operator to keep two components.
        /// </summary>
        internal double2 Double4ToDouble2(double4 i)
        {
            return (double2)i;
        }

        internal double3 Double4ToDouble3(double4 i)
        {
            return (double3)i;
        }

        internal byte4 Double4ToByte4(double4 i)
        {
            return (byte4)i;
        }

        internal ushort4 Double4ToUshort4(double4 i)
        {
            return (ushort4)i;
        }

        internal uint4 Double4ToUint4(double4 i)
        {
            return (uint4)i;
        }

        internal ulong4 Double4ToUlong4(double4 i)
        {
            return (ulong4)i;
        }

        internal sbyte4 Double4ToSbyte4(double4 i)
        {
            return (sbyte4)i;
        }

        internal short4 Double4ToShort4(double4 i)
        {
            return (short4)i;
        }

        internal int4 Double4ToInt4(double4 i)
        {
            return (int4)i;
        }

        internal long4 Double4ToLong4(double4 i)
        {
            return (long4)i;
        }

        /// <summary>
        /// Double to float narrowing needs the explicit cast; precision beyond float is decided by
        /// the operator.
        /// </summary>
        internal float4 Double4ToFloat4(double4 i)
        {
            return (float4)i;
        }

        internal double4 Double4ToDouble4(double4 i)
        {
            return i;
        }

        /// <summary>
        /// Builds a doubleQ from four doubles through the explicit operator, which owns any
        /// normalization.
        /// </summary>
        internal doubleQ Double4ToDoubleQ(double4 i)
        {
            return (doubleQ)i;
        }

        /// <summary>
        /// Same-type matrix case, returning the argument unchanged.
        /// </summary>
        internal float2x2 Float2x2ToFloat2x2(float2x2 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit conversion widens each matrix element from float to double.
        /// </summary>
        internal double2x2 Float2x2ToDouble2x2(float2x2 i)
        {
            return i;
        }

        /// <summary>
        /// Growing a 2x2 matrix to 3x3 goes through the explicit operator, which fills the added
        /// row and column.
        /// </summary>
        internal float3x3 Float2x2ToFloat3x3(float2x2 i)
        {
            return (float3x3)i;
        }

        /// <summary>
        /// The explicit float2x2 to float4x4 operator sets every element outside the original 2x2
        /// block.
        /// </summary>
        internal float4x4 Float2x2ToFloat4x4(float2x2 i)
        {
            return (float4x4)i;
        }

        /// <summary>
        /// Narrows matrix elements from double to float through the explicit operator.
        /// </summary>
        internal float2x2 Double2x2ToFloat2x2(double2x2 i)
        {
            return (float2x2)i;
        }

        internal double2x2 Double2x2ToDouble2x2(double2x2 i)
        {
            return i;
        }

        /// <summary>
        /// The explicit double2x2 to double3x3 operator supplies the elements the source matrix
        /// lacks.
        /// </summary>
        internal double3x3 Double2x2ToDouble3x3(double2x2 i)
        {
            return (double3x3)i;
        }

        internal double4x4 Double2x2ToDouble4x4(double2x2 i)
        {
            return (double4x4)i;
        }

        /// <summary>
        /// The explicit float3x3 to float2x2 operator decides which 2x2 block is kept.
        /// </summary>
        internal float2x2 Float3x3ToFloat2x2(float3x3 i)
        {
            return (float2x2)i;
        }

        internal float3x3 Float3x3ToFloat3x3(float3x3 i)
        {
            return i;
        }

        /// <summary>
        /// Implicit conversion; float3x3 widens to double3x3 without a cast.
        /// </summary>
        internal double3x3 Float3x3ToDouble3x3(float3x3 i)
        {
            return i;
        }

        /// <summary>
        /// Expands a 3x3 matrix to 4x4 through the explicit operator, which fills the fourth row
        /// and column.
        /// </summary>
        internal float4x4 Float3x3ToFloat4x4(float3x3 i)
        {
            return (float4x4)i;
        }

        /// <summary>
        /// The explicit double3x3 to double2x2 operator decides which four elements remain.
        /// </summary>
        internal double2x2 Double3x3ToDouble2x2(double3x3 i)
        {
            return (double2x2)i;
        }
    }
}
