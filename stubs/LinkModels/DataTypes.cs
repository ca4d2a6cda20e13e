// Replacement for the external link library's standalone values (sync method arguments and
// results): one Data_ type per value type, its nullable form, and the spherical harmonics.
// Generated: every type follows the same pattern.
using System;
using System.Text.Json.Serialization;

namespace ResoniteLink;

// Registers each Data_ subtype below with System.Text.Json under a "$type" discriminator: the
// class name with its first letter lower-cased. The compiler merges these attributes with the
// JsonPolymorphic and Data_Reference attributes on the other part of the partial Data class, so a
// Data value of any listed subtype can be read and written through the base type. Each subtype
// only fixes the T of DataValue<T>, so Value holds the data and BoxedValue reads it or casts to
// it. string, Uri and the spherical harmonics have no Nullable_ variant.
[JsonDerivedType(typeof(Data_byte), "data_byte")]
[JsonDerivedType(typeof(Data_Nullable_byte), "data_Nullable_byte")]
[JsonDerivedType(typeof(Data_ushort), "data_ushort")]
[JsonDerivedType(typeof(Data_Nullable_ushort), "data_Nullable_ushort")]
[JsonDerivedType(typeof(Data_uint), "data_uint")]
[JsonDerivedType(typeof(Data_Nullable_uint), "data_Nullable_uint")]
[JsonDerivedType(typeof(Data_ulong), "data_ulong")]
[JsonDerivedType(typeof(Data_Nullable_ulong), "data_Nullable_ulong")]
[JsonDerivedType(typeof(Data_sbyte), "data_sbyte")]
[JsonDerivedType(typeof(Data_Nullable_sbyte), "data_Nullable_sbyte")]
[JsonDerivedType(typeof(Data_short), "data_short")]
[JsonDerivedType(typeof(Data_Nullable_short), "data_Nullable_short")]
[JsonDerivedType(typeof(Data_int), "data_int")]
[JsonDerivedType(typeof(Data_Nullable_int), "data_Nullable_int")]
[JsonDerivedType(typeof(Data_long), "data_long")]
[JsonDerivedType(typeof(Data_Nullable_long), "data_Nullable_long")]
[JsonDerivedType(typeof(Data_float), "data_float")]
[JsonDerivedType(typeof(Data_Nullable_float), "data_Nullable_float")]
[JsonDerivedType(typeof(Data_double), "data_double")]
[JsonDerivedType(typeof(Data_Nullable_double), "data_Nullable_double")]
[JsonDerivedType(typeof(Data_decimal), "data_decimal")]
[JsonDerivedType(typeof(Data_Nullable_decimal), "data_Nullable_decimal")]
[JsonDerivedType(typeof(Data_bool), "data_bool")]
[JsonDerivedType(typeof(Data_Nullable_bool), "data_Nullable_bool")]
[JsonDerivedType(typeof(Data_char), "data_char")]
[JsonDerivedType(typeof(Data_Nullable_char), "data_Nullable_char")]
[JsonDerivedType(typeof(Data_string), "data_string")]
[JsonDerivedType(typeof(Data_Uri), "data_Uri")]
[JsonDerivedType(typeof(Data_DateTime), "data_DateTime")]
[JsonDerivedType(typeof(Data_Nullable_DateTime), "data_Nullable_DateTime")]
[JsonDerivedType(typeof(Data_TimeSpan), "data_TimeSpan")]
[JsonDerivedType(typeof(Data_Nullable_TimeSpan), "data_Nullable_TimeSpan")]
[JsonDerivedType(typeof(Data_color), "data_color")]
[JsonDerivedType(typeof(Data_Nullable_color), "data_Nullable_color")]
[JsonDerivedType(typeof(Data_colorX), "data_colorX")]
[JsonDerivedType(typeof(Data_Nullable_colorX), "data_Nullable_colorX")]
[JsonDerivedType(typeof(Data_color32), "data_color32")]
[JsonDerivedType(typeof(Data_Nullable_color32), "data_Nullable_color32")]
[JsonDerivedType(typeof(Data_Rect), "data_Rect")]
[JsonDerivedType(typeof(Data_Nullable_Rect), "data_Nullable_Rect")]
[JsonDerivedType(typeof(Data_IntRect), "data_IntRect")]
[JsonDerivedType(typeof(Data_Nullable_IntRect), "data_Nullable_IntRect")]
[JsonDerivedType(typeof(Data_BoundingBox), "data_BoundingBox")]
[JsonDerivedType(typeof(Data_Nullable_BoundingBox), "data_Nullable_BoundingBox")]
[JsonDerivedType(typeof(Data_float2), "data_float2")]
[JsonDerivedType(typeof(Data_Nullable_float2), "data_Nullable_float2")]
[JsonDerivedType(typeof(Data_double2), "data_double2")]
[JsonDerivedType(typeof(Data_Nullable_double2), "data_Nullable_double2")]
[JsonDerivedType(typeof(Data_byte2), "data_byte2")]
[JsonDerivedType(typeof(Data_Nullable_byte2), "data_Nullable_byte2")]
[JsonDerivedType(typeof(Data_ushort2), "data_ushort2")]
[JsonDerivedType(typeof(Data_Nullable_ushort2), "data_Nullable_ushort2")]
[JsonDerivedType(typeof(Data_uint2), "data_uint2")]
[JsonDerivedType(typeof(Data_Nullable_uint2), "data_Nullable_uint2")]
[JsonDerivedType(typeof(Data_ulong2), "data_ulong2")]
[JsonDerivedType(typeof(Data_Nullable_ulong2), "data_Nullable_ulong2")]
[JsonDerivedType(typeof(Data_sbyte2), "data_sbyte2")]
[JsonDerivedType(typeof(Data_Nullable_sbyte2), "data_Nullable_sbyte2")]
[JsonDerivedType(typeof(Data_short2), "data_short2")]
[JsonDerivedType(typeof(Data_Nullable_short2), "data_Nullable_short2")]
[JsonDerivedType(typeof(Data_int2), "data_int2")]
[JsonDerivedType(typeof(Data_Nullable_int2), "data_Nullable_int2")]
[JsonDerivedType(typeof(Data_long2), "data_long2")]
[JsonDerivedType(typeof(Data_Nullable_long2), "data_Nullable_long2")]
[JsonDerivedType(typeof(Data_bool2), "data_bool2")]
[JsonDerivedType(typeof(Data_Nullable_bool2), "data_Nullable_bool2")]
[JsonDerivedType(typeof(Data_float3), "data_float3")]
[JsonDerivedType(typeof(Data_Nullable_float3), "data_Nullable_float3")]
[JsonDerivedType(typeof(Data_double3), "data_double3")]
[JsonDerivedType(typeof(Data_Nullable_double3), "data_Nullable_double3")]
[JsonDerivedType(typeof(Data_byte3), "data_byte3")]
[JsonDerivedType(typeof(Data_Nullable_byte3), "data_Nullable_byte3")]
[JsonDerivedType(typeof(Data_ushort3), "data_ushort3")]
[JsonDerivedType(typeof(Data_Nullable_ushort3), "data_Nullable_ushort3")]
[JsonDerivedType(typeof(Data_uint3), "data_uint3")]
[JsonDerivedType(typeof(Data_Nullable_uint3), "data_Nullable_uint3")]
[JsonDerivedType(typeof(Data_ulong3), "data_ulong3")]
[JsonDerivedType(typeof(Data_Nullable_ulong3), "data_Nullable_ulong3")]
[JsonDerivedType(typeof(Data_sbyte3), "data_sbyte3")]
[JsonDerivedType(typeof(Data_Nullable_sbyte3), "data_Nullable_sbyte3")]
[JsonDerivedType(typeof(Data_short3), "data_short3")]
[JsonDerivedType(typeof(Data_Nullable_short3), "data_Nullable_short3")]
[JsonDerivedType(typeof(Data_int3), "data_int3")]
[JsonDerivedType(typeof(Data_Nullable_int3), "data_Nullable_int3")]
[JsonDerivedType(typeof(Data_long3), "data_long3")]
[JsonDerivedType(typeof(Data_Nullable_long3), "data_Nullable_long3")]
[JsonDerivedType(typeof(Data_bool3), "data_bool3")]
[JsonDerivedType(typeof(Data_Nullable_bool3), "data_Nullable_bool3")]
[JsonDerivedType(typeof(Data_float4), "data_float4")]
[JsonDerivedType(typeof(Data_Nullable_float4), "data_Nullable_float4")]
[JsonDerivedType(typeof(Data_double4), "data_double4")]
[JsonDerivedType(typeof(Data_Nullable_double4), "data_Nullable_double4")]
[JsonDerivedType(typeof(Data_byte4), "data_byte4")]
[JsonDerivedType(typeof(Data_Nullable_byte4), "data_Nullable_byte4")]
[JsonDerivedType(typeof(Data_ushort4), "data_ushort4")]
[JsonDerivedType(typeof(Data_Nullable_ushort4), "data_Nullable_ushort4")]
[JsonDerivedType(typeof(Data_uint4), "data_uint4")]
[JsonDerivedType(typeof(Data_Nullable_uint4), "data_Nullable_uint4")]
[JsonDerivedType(typeof(Data_ulong4), "data_ulong4")]
[JsonDerivedType(typeof(Data_Nullable_ulong4), "data_Nullable_ulong4")]
[JsonDerivedType(typeof(Data_sbyte4), "data_sbyte4")]
[JsonDerivedType(typeof(Data_Nullable_sbyte4), "data_Nullable_sbyte4")]
[JsonDerivedType(typeof(Data_short4), "data_short4")]
[JsonDerivedType(typeof(Data_Nullable_short4), "data_Nullable_short4")]
[JsonDerivedType(typeof(Data_int4), "data_int4")]
[JsonDerivedType(typeof(Data_Nullable_int4), "data_Nullable_int4")]
[JsonDerivedType(typeof(Data_long4), "data_long4")]
[JsonDerivedType(typeof(Data_Nullable_long4), "data_Nullable_long4")]
[JsonDerivedType(typeof(Data_bool4), "data_bool4")]
[JsonDerivedType(typeof(Data_Nullable_bool4), "data_Nullable_bool4")]
[JsonDerivedType(typeof(Data_floatQ), "data_floatQ")]
[JsonDerivedType(typeof(Data_Nullable_floatQ), "data_Nullable_floatQ")]
[JsonDerivedType(typeof(Data_doubleQ), "data_doubleQ")]
[JsonDerivedType(typeof(Data_Nullable_doubleQ), "data_Nullable_doubleQ")]
[JsonDerivedType(typeof(Data_float2x2), "data_float2x2")]
[JsonDerivedType(typeof(Data_Nullable_float2x2), "data_Nullable_float2x2")]
[JsonDerivedType(typeof(Data_double2x2), "data_double2x2")]
[JsonDerivedType(typeof(Data_Nullable_double2x2), "data_Nullable_double2x2")]
[JsonDerivedType(typeof(Data_float3x3), "data_float3x3")]
[JsonDerivedType(typeof(Data_Nullable_float3x3), "data_Nullable_float3x3")]
[JsonDerivedType(typeof(Data_double3x3), "data_double3x3")]
[JsonDerivedType(typeof(Data_Nullable_double3x3), "data_Nullable_double3x3")]
[JsonDerivedType(typeof(Data_float4x4), "data_float4x4")]
[JsonDerivedType(typeof(Data_Nullable_float4x4), "data_Nullable_float4x4")]
[JsonDerivedType(typeof(Data_double4x4), "data_double4x4")]
[JsonDerivedType(typeof(Data_Nullable_double4x4), "data_Nullable_double4x4")]
[JsonDerivedType(typeof(Data_SphericalHarmonicsL1), "data_SphericalHarmonicsL1")]
[JsonDerivedType(typeof(Data_SphericalHarmonicsL2), "data_SphericalHarmonicsL2")]
[JsonDerivedType(typeof(Data_SphericalHarmonicsL3), "data_SphericalHarmonicsL3")]
[JsonDerivedType(typeof(Data_SphericalHarmonicsL4), "data_SphericalHarmonicsL4")]
public abstract partial class Data
{
}

public class Data_byte : DataValue<byte> { }
public class Data_Nullable_byte : DataValue<byte?> { }
public class Data_ushort : DataValue<ushort> { }
public class Data_Nullable_ushort : DataValue<ushort?> { }
public class Data_uint : DataValue<uint> { }
public class Data_Nullable_uint : DataValue<uint?> { }
public class Data_ulong : DataValue<ulong> { }
public class Data_Nullable_ulong : DataValue<ulong?> { }
public class Data_sbyte : DataValue<sbyte> { }
public class Data_Nullable_sbyte : DataValue<sbyte?> { }
public class Data_short : DataValue<short> { }
public class Data_Nullable_short : DataValue<short?> { }
public class Data_int : DataValue<int> { }
public class Data_Nullable_int : DataValue<int?> { }
public class Data_long : DataValue<long> { }
public class Data_Nullable_long : DataValue<long?> { }
public class Data_float : DataValue<float> { }
public class Data_Nullable_float : DataValue<float?> { }
public class Data_double : DataValue<double> { }
public class Data_Nullable_double : DataValue<double?> { }
public class Data_decimal : DataValue<decimal> { }
public class Data_Nullable_decimal : DataValue<decimal?> { }
public class Data_bool : DataValue<bool> { }
public class Data_Nullable_bool : DataValue<bool?> { }
public class Data_char : DataValue<char> { }
public class Data_Nullable_char : DataValue<char?> { }
public class Data_string : DataValue<string> { }
public class Data_Uri : DataValue<Uri> { }
public class Data_DateTime : DataValue<DateTime> { }
public class Data_Nullable_DateTime : DataValue<DateTime?> { }
public class Data_TimeSpan : DataValue<TimeSpan> { }
public class Data_Nullable_TimeSpan : DataValue<TimeSpan?> { }
public class Data_color : DataValue<color> { }
public class Data_Nullable_color : DataValue<color?> { }
public class Data_colorX : DataValue<colorX> { }
public class Data_Nullable_colorX : DataValue<colorX?> { }
public class Data_color32 : DataValue<color32> { }
public class Data_Nullable_color32 : DataValue<color32?> { }
public class Data_Rect : DataValue<Rect> { }
public class Data_Nullable_Rect : DataValue<Rect?> { }
public class Data_IntRect : DataValue<IntRect> { }
public class Data_Nullable_IntRect : DataValue<IntRect?> { }
public class Data_BoundingBox : DataValue<BoundingBox> { }
public class Data_Nullable_BoundingBox : DataValue<BoundingBox?> { }
public class Data_float2 : DataValue<float2> { }
public class Data_Nullable_float2 : DataValue<float2?> { }
public class Data_double2 : DataValue<double2> { }
public class Data_Nullable_double2 : DataValue<double2?> { }
public class Data_byte2 : DataValue<byte2> { }
public class Data_Nullable_byte2 : DataValue<byte2?> { }
public class Data_ushort2 : DataValue<ushort2> { }
public class Data_Nullable_ushort2 : DataValue<ushort2?> { }
public class Data_uint2 : DataValue<uint2> { }
public class Data_Nullable_uint2 : DataValue<uint2?> { }
public class Data_ulong2 : DataValue<ulong2> { }
public class Data_Nullable_ulong2 : DataValue<ulong2?> { }
public class Data_sbyte2 : DataValue<sbyte2> { }
public class Data_Nullable_sbyte2 : DataValue<sbyte2?> { }
public class Data_short2 : DataValue<short2> { }
public class Data_Nullable_short2 : DataValue<short2?> { }
public class Data_int2 : DataValue<int2> { }
public class Data_Nullable_int2 : DataValue<int2?> { }
public class Data_long2 : DataValue<long2> { }
public class Data_Nullable_long2 : DataValue<long2?> { }
public class Data_bool2 : DataValue<bool2> { }
public class Data_Nullable_bool2 : DataValue<bool2?> { }
public class Data_float3 : DataValue<float3> { }
public class Data_Nullable_float3 : DataValue<float3?> { }
public class Data_double3 : DataValue<double3> { }
public class Data_Nullable_double3 : DataValue<double3?> { }
public class Data_byte3 : DataValue<byte3> { }
public class Data_Nullable_byte3 : DataValue<byte3?> { }
public class Data_ushort3 : DataValue<ushort3> { }
public class Data_Nullable_ushort3 : DataValue<ushort3?> { }
public class Data_uint3 : DataValue<uint3> { }
public class Data_Nullable_uint3 : DataValue<uint3?> { }
public class Data_ulong3 : DataValue<ulong3> { }
public class Data_Nullable_ulong3 : DataValue<ulong3?> { }
public class Data_sbyte3 : DataValue<sbyte3> { }
public class Data_Nullable_sbyte3 : DataValue<sbyte3?> { }
public class Data_short3 : DataValue<short3> { }
public class Data_Nullable_short3 : DataValue<short3?> { }
public class Data_int3 : DataValue<int3> { }
public class Data_Nullable_int3 : DataValue<int3?> { }
public class Data_long3 : DataValue<long3> { }
public class Data_Nullable_long3 : DataValue<long3?> { }
public class Data_bool3 : DataValue<bool3> { }
public class Data_Nullable_bool3 : DataValue<bool3?> { }
public class Data_float4 : DataValue<float4> { }
public class Data_Nullable_float4 : DataValue<float4?> { }
public class Data_double4 : DataValue<double4> { }
public class Data_Nullable_double4 : DataValue<double4?> { }
public class Data_byte4 : DataValue<byte4> { }
public class Data_Nullable_byte4 : DataValue<byte4?> { }
public class Data_ushort4 : DataValue<ushort4> { }
public class Data_Nullable_ushort4 : DataValue<ushort4?> { }
public class Data_uint4 : DataValue<uint4> { }
public class Data_Nullable_uint4 : DataValue<uint4?> { }
public class Data_ulong4 : DataValue<ulong4> { }
public class Data_Nullable_ulong4 : DataValue<ulong4?> { }
public class Data_sbyte4 : DataValue<sbyte4> { }
public class Data_Nullable_sbyte4 : DataValue<sbyte4?> { }
public class Data_short4 : DataValue<short4> { }
public class Data_Nullable_short4 : DataValue<short4?> { }
public class Data_int4 : DataValue<int4> { }
public class Data_Nullable_int4 : DataValue<int4?> { }
public class Data_long4 : DataValue<long4> { }
public class Data_Nullable_long4 : DataValue<long4?> { }
public class Data_bool4 : DataValue<bool4> { }
public class Data_Nullable_bool4 : DataValue<bool4?> { }
public class Data_floatQ : DataValue<floatQ> { }
public class Data_Nullable_floatQ : DataValue<floatQ?> { }
public class Data_doubleQ : DataValue<doubleQ> { }
public class Data_Nullable_doubleQ : DataValue<doubleQ?> { }
public class Data_float2x2 : DataValue<float2x2> { }
public class Data_Nullable_float2x2 : DataValue<float2x2?> { }
public class Data_double2x2 : DataValue<double2x2> { }
public class Data_Nullable_double2x2 : DataValue<double2x2?> { }
public class Data_float3x3 : DataValue<float3x3> { }
public class Data_Nullable_float3x3 : DataValue<float3x3?> { }
public class Data_double3x3 : DataValue<double3x3> { }
public class Data_Nullable_double3x3 : DataValue<double3x3?> { }
public class Data_float4x4 : DataValue<float4x4> { }
public class Data_Nullable_float4x4 : DataValue<float4x4?> { }
public class Data_double4x4 : DataValue<double4x4> { }
public class Data_Nullable_double4x4 : DataValue<double4x4?> { }
public class Data_SphericalHarmonicsL1 : DataValue<SphericalHarmonicsL1> { }
public class Data_SphericalHarmonicsL2 : DataValue<SphericalHarmonicsL2> { }
public class Data_SphericalHarmonicsL3 : DataValue<SphericalHarmonicsL3> { }
public class Data_SphericalHarmonicsL4 : DataValue<SphericalHarmonicsL4> { }
