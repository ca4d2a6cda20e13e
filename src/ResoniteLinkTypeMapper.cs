/*
 * Converts values and Types between the engine's Elements.Core structs and the ResoniteLink data
 * model, in both directions and for boxed values. Most struct pairs are converted by
 * reinterpreting memory with Unsafe.As. colorX is copied field by field, with its profile carried
 * as text, and spherical harmonics are converted coefficient by coefficient. The dispatchers
 * LinkToEngine, EngineToLink and EngineToLinkData switch on runtime type and call the typed
 * overloads further down, and InstantiateData builds an empty Data holder for a Type. The Type
 * mappers let the spherical harmonics code find a coefficient type and close its generic helpers
 * over it by reflection.
 */
using Elements.Core;
using EnumsNET;
using FenrefenEngine;
using ResoniteLink;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using color = Elements.Core.color;
using colorX = Elements.Core.colorX;
using color32 = Elements.Core.color32;
using Rect = Elements.Core.Rect;
using IntRect = Elements.Core.IntRect;
using BoundingBox = Elements.Core.BoundingBox;
using float2 = Elements.Core.float2;
using double2 = Elements.Core.double2;
using byte2 = Elements.Core.byte2;
using ushort2 = Elements.Core.ushort2;
using uint2 = Elements.Core.uint2;
using ulong2 = Elements.Core.ulong2;
using sbyte2 = Elements.Core.sbyte2;
using short2 = Elements.Core.short2;
using int2 = Elements.Core.int2;
using long2 = Elements.Core.long2;
using bool2 = Elements.Core.bool2;
using float3 = Elements.Core.float3;
using double3 = Elements.Core.double3;
using byte3 = Elements.Core.byte3;
using ushort3 = Elements.Core.ushort3;
using uint3 = Elements.Core.uint3;
using ulong3 = Elements.Core.ulong3;
using sbyte3 = Elements.Core.sbyte3;
using short3 = Elements.Core.short3;
using int3 = Elements.Core.int3;
using long3 = Elements.Core.long3;
using bool3 = Elements.Core.bool3;
using float4 = Elements.Core.float4;
using double4 = Elements.Core.double4;
using byte4 = Elements.Core.byte4;
using ushort4 = Elements.Core.ushort4;
using uint4 = Elements.Core.uint4;
using ulong4 = Elements.Core.ulong4;
using sbyte4 = Elements.Core.sbyte4;
using short4 = Elements.Core.short4;
using int4 = Elements.Core.int4;
using long4 = Elements.Core.long4;
using bool4 = Elements.Core.bool4;
using floatQ = Elements.Core.floatQ;
using doubleQ = Elements.Core.doubleQ;
using float2x2 = Elements.Core.float2x2;
using double2x2 = Elements.Core.double2x2;
using float3x3 = Elements.Core.float3x3;
using double3x3 = Elements.Core.double3x3;
using float4x4 = Elements.Core.float4x4;
using double4x4 = Elements.Core.double4x4;

namespace FenrefenEngine;

/// <summary>
/// Each supported type has ToEngine, ToLink and ToLinkData overloads plus cases in the switches,
/// InstantiateData and both Type mappers. If a new type misses any of these, its boxed values pass
/// through LinkToEngine and EngineToLink unconverted, while EngineToLinkData and InstantiateData
/// throw NotSupportedException for it.
/// </summary>
public static class ResoniteLinkTypeMapper
{
    public static colorX ToEngine(this ResoniteLink.colorX colorX)
    {
        // sRGB is the fallback whenever the link value leaves Profile null. Such a color keeps its
        // four channel values and gains the sRGB profile.
        var profile = Renderite.Shared.ColorProfile.sRGB;

        if (colorX.Profile != null)
        {
            // Enums.Parse expects text naming a ColorProfile member and throws on anything else.
            // ToLink writes the profile through ToString, so an engine color with the sRGB member
            // goes out as "sRGB" and parses back to the same member.
            profile = Enums.Parse<Renderite.Shared.ColorProfile>(colorX.Profile);
        }

        // The channels are copied as they are; no color-space conversion happens here, whatever
        // the profile.
        return new colorX(colorX.r, colorX.g, colorX.b, colorX.a, profile);
    }

    /// <summary>
    /// Copied field by field because the link side stores the profile as text, produced here by
    /// ToString on the engine profile.
    /// </summary>
    public static ResoniteLink.colorX ToLink(this colorX colorX)
        => new ResoniteLink.colorX { r = colorX.r, g = colorX.g, b = colorX.b, a = colorX.a, Profile = colorX.Profile.ToString() };

    /// <summary>
    /// Maps a boxed link value to its boxed engine counterpart by runtime type. A null matches no
    /// type pattern and comes back as null. Primitives and strings are returned as the same object,
    /// since both sides use the same CLR types for them. For example, a boxed ResoniteLink.float3
    /// becomes a boxed Elements.Core.float3, while a boxed 5 is returned untouched.
    /// </summary>
    public static object? LinkToEngine(this object? value)
    {
        switch (value)
        {
            // Each case unboxes into the matching link struct, calls its typed ToEngine and
            // reboxes the result, so the caller receives a new object.
            case ResoniteLink.color v: return v.ToEngine();
            // colorX is the one color case that does not reinterpret memory. Its ToEngine parses
            // the profile text, and a parse failure propagates out of this switch.
            case ResoniteLink.colorX v: return v.ToEngine();
            case ResoniteLink.color32 v: return v.ToEngine();

            case ResoniteLink.Rect v: return v.ToEngine();
            case ResoniteLink.IntRect v: return v.ToEngine();
            case ResoniteLink.BoundingBox v: return v.ToEngine();

            // Vector cases cover float, double, bool and every integer type from byte to long,
            // each in two, three and four components.
            case ResoniteLink.float2 v: return v.ToEngine();
            case ResoniteLink.double2 v: return v.ToEngine();
            case ResoniteLink.byte2 v: return v.ToEngine();
            case ResoniteLink.ushort2 v: return v.ToEngine();
            case ResoniteLink.uint2 v: return v.ToEngine();
            case ResoniteLink.ulong2 v: return v.ToEngine();
            case ResoniteLink.sbyte2 v: return v.ToEngine();
            case ResoniteLink.short2 v: return v.ToEngine();
            case ResoniteLink.int2 v: return v.ToEngine();
            case ResoniteLink.long2 v: return v.ToEngine();
            case ResoniteLink.bool2 v: return v.ToEngine();

            case ResoniteLink.float3 v: return v.ToEngine();
            case ResoniteLink.double3 v: return v.ToEngine();
            case ResoniteLink.byte3 v: return v.ToEngine();
            case ResoniteLink.ushort3 v: return v.ToEngine();
            case ResoniteLink.uint3 v: return v.ToEngine();
            case ResoniteLink.ulong3 v: return v.ToEngine();
            case ResoniteLink.sbyte3 v: return v.ToEngine();
            case ResoniteLink.short3 v: return v.ToEngine();
            case ResoniteLink.int3 v: return v.ToEngine();
            case ResoniteLink.long3 v: return v.ToEngine();
            case ResoniteLink.bool3 v: return v.ToEngine();

            case ResoniteLink.float4 v: return v.ToEngine();
            case ResoniteLink.double4 v: return v.ToEngine();
            case ResoniteLink.byte4 v: return v.ToEngine();
            case ResoniteLink.ushort4 v: return v.ToEngine();
            case ResoniteLink.uint4 v: return v.ToEngine();
            case ResoniteLink.ulong4 v: return v.ToEngine();
            case ResoniteLink.sbyte4 v: return v.ToEngine();
            case ResoniteLink.short4 v: return v.ToEngine();
            case ResoniteLink.int4 v: return v.ToEngine();
            case ResoniteLink.long4 v: return v.ToEngine();
            case ResoniteLink.bool4 v: return v.ToEngine();

            case ResoniteLink.floatQ v: return v.ToEngine();
            case ResoniteLink.doubleQ v: return v.ToEngine();

            // Matrix cases keep elements in the order they are stored on the link side; nothing is
            // transposed.
            case ResoniteLink.float2x2 v: return v.ToEngine();
            case ResoniteLink.double2x2 v: return v.ToEngine();
            case ResoniteLink.float3x3 v: return v.ToEngine();
            case ResoniteLink.double3x3 v: return v.ToEngine();
            case ResoniteLink.float4x4 v: return v.ToEngine();
            case ResoniteLink.double4x4 v: return v.ToEngine();
            // The link-side spherical harmonics types are not generic. These cases go through the
            // reflection-based ToEngine overloads, which pick the engine coefficient type from the
            // first coefficient.
            case SphericalHarmonicsL1 v: return v.ToEngine();
            case SphericalHarmonicsL2 v: return v.ToEngine();
            case SphericalHarmonicsL3 v: return v.ToEngine();
            case SphericalHarmonicsL4 v: return v.ToEngine();
            // The null-forgiving operator only quiets the nullability analysis; a null input still
            // returns null.
            default: return value!;
        }
    }

    /// <summary>
    /// Reverse of LinkToEngine for boxed engine values. The parameter is declared non-null, but a
    /// null still reaches the default branch and is returned as null. Unlisted values, primitives
    /// included, come back as the same object.
    /// </summary>
    public static object? EngineToLink(this object value)
    {
        switch (value)
        {
            // color and colorX are separate cases: color is reinterpreted, while colorX goes
            // through the conversion that writes its profile as text.
            case color v: return v.ToLink();
            case colorX v: return v.ToLink();
            case color32 v: return v.ToLink();

            case Rect v: return v.ToLink();
            case IntRect v: return v.ToLink();
            case BoundingBox v: return v.ToLink();

            // Engine vectors arrive boxed, so each case unboxes, converts and boxes the result
            // again as a new object.
            case float2 v: return v.ToLink();
            case double2 v: return v.ToLink();
            case byte2 v: return v.ToLink();
            case ushort2 v: return v.ToLink();
            case uint2 v: return v.ToLink();
            case ulong2 v: return v.ToLink();
            case sbyte2 v: return v.ToLink();
            case short2 v: return v.ToLink();
            case int2 v: return v.ToLink();
            case long2 v: return v.ToLink();
            case bool2 v: return v.ToLink();

            case float3 v: return v.ToLink();
            case double3 v: return v.ToLink();
            case byte3 v: return v.ToLink();
            case ushort3 v: return v.ToLink();
            case uint3 v: return v.ToLink();
            case ulong3 v: return v.ToLink();
            case sbyte3 v: return v.ToLink();
            case short3 v: return v.ToLink();
            case int3 v: return v.ToLink();
            case long3 v: return v.ToLink();
            case bool3 v: return v.ToLink();

            case float4 v: return v.ToLink();
            case double4 v: return v.ToLink();
            case byte4 v: return v.ToLink();
            case ushort4 v: return v.ToLink();
            case uint4 v: return v.ToLink();
            case ulong4 v: return v.ToLink();
            case sbyte4 v: return v.ToLink();
            case short4 v: return v.ToLink();
            case int4 v: return v.ToLink();
            case long4 v: return v.ToLink();
            case bool4 v: return v.ToLink();

            // Quaternions and matrices use the same Unsafe.As overloads as vectors, and so depend
            // on the same rule that both sides share one memory layout.
            case floatQ v: return v.ToLink();
            case doubleQ v: return v.ToLink();

            case float2x2 v: return v.ToLink();
            case double2x2 v: return v.ToLink();
            case float3x3 v: return v.ToLink();
            case double3x3 v: return v.ToLink();
            case float4x4 v: return v.ToLink();
            case double4x4 v: return v.ToLink();

            // One interface case covers every order and coefficient type.
            // ToLink(ISphericalHarmonics) picks the concrete link type from the Order property.
            case ISphericalHarmonics v: return v.ToLink();

            // An unlisted engine struct is handed on as is instead of failing here;
            // EngineToLinkData is the variant that throws.
            default: return value!;
        }
    }

    /// <summary>
    /// Wraps a boxed engine value in the matching link Data object. Unlike EngineToLink, it also
    /// handles primitives, strings, Uri, DateTime and TimeSpan, and unmatched types throw instead
    /// of passing through. A boxed nullable arrives either as null or as its underlying value, so
    /// an int? holding 3 takes the int case. A null throws, and the message then ends with no type
    /// name.
    /// </summary>
    public static Data EngineToLinkData(this object value)
    {
        switch (value)
        {
            //Primitives
            case byte v: return v.ToLinkData();
            // Primitive cases call the identity ToLinkData overloads below, which store the value
            // directly in the holder's Value.
            case ushort v: return v.ToLinkData();
            case uint v: return v.ToLinkData();
            case ulong v: return v.ToLinkData();
            case sbyte v: return v.ToLinkData();
            case short v: return v.ToLinkData();
            case int v: return v.ToLinkData();
            case long v: return v.ToLinkData();
            // float and double go into their holders without rounding or widening.
            case float v: return v.ToLinkData();
            case double v: return v.ToLinkData();
            // decimal, char, string, Uri, DateTime and TimeSpan get holders here even though
            // EngineToLink passes them through untouched.
            case decimal v: return v.ToLinkData();
            case bool v: return v.ToLinkData();
            case char v: return v.ToLinkData();
            // string and Uri are reference types, so these cases match only non-null instances.
            case string v: return v.ToLinkData();
            case Uri v: return v.ToLinkData();
            case DateTime v: return v.ToLinkData();
            case TimeSpan v: return v.ToLinkData();

            // Colors & Shapes
            case color v: return v.ToLinkData();
            // colorX uses its own overload, which stores the profile-aware ToLink result rather
            // than a reinterpreted copy.
            case colorX v: return v.ToLinkData();
            case color32 v: return v.ToLinkData();
            // The boxed path reaches the same typed ToLinkData overloads as a direct call, so both
            // produce identical holders.
            case Rect v: return v.ToLinkData();
            case IntRect v: return v.ToLinkData();
            case BoundingBox v: return v.ToLinkData();

            // Vectors
            case float2 v: return v.ToLinkData();
            // Vector cases mirror EngineToLink's list. A vector type missing here would throw even
            // if EngineToLink handled it.
            case double2 v: return v.ToLinkData();
            case byte2 v: return v.ToLinkData();
            case ushort2 v: return v.ToLinkData();
            case uint2 v: return v.ToLinkData();
            case ulong2 v: return v.ToLinkData();
            case sbyte2 v: return v.ToLinkData();
            case short2 v: return v.ToLinkData();
            case int2 v: return v.ToLinkData();
            case long2 v: return v.ToLinkData();
            case bool2 v: return v.ToLinkData();

            case float3 v: return v.ToLinkData();
            case double3 v: return v.ToLinkData();
            case byte3 v: return v.ToLinkData();
            case ushort3 v: return v.ToLinkData();
            case uint3 v: return v.ToLinkData();
            case ulong3 v: return v.ToLinkData();
            case sbyte3 v: return v.ToLinkData();
            case short3 v: return v.ToLinkData();
            case int3 v: return v.ToLinkData();
            case long3 v: return v.ToLinkData();
            case bool3 v: return v.ToLinkData();

            case float4 v: return v.ToLinkData();
            case double4 v: return v.ToLinkData();
            case byte4 v: return v.ToLinkData();
            case ushort4 v: return v.ToLinkData();
            case uint4 v: return v.ToLinkData();
            case ulong4 v: return v.ToLinkData();
            case sbyte4 v: return v.ToLinkData();
            case short4 v: return v.ToLinkData();
            case int4 v: return v.ToLinkData();
            case long4 v: return v.ToLinkData();
            case bool4 v: return v.ToLinkData();

            // Other Math
            case floatQ v: return v.ToLinkData();
            // Quaternions, like vectors, are wrapped after their reinterpreting ToLink.
            case doubleQ v: return v.ToLinkData();

            // Matrices
            case float2x2 v: return v.ToLinkData();
            case double2x2 v: return v.ToLinkData();
            case float3x3 v: return v.ToLinkData();
            case double3x3 v: return v.ToLinkData();
            case float4x4 v: return v.ToLinkData();
            case double4x4 v: return v.ToLinkData();

            // Spherical Harmonics
            case ISphericalHarmonics v: return v.ToLinkData();

            // Spherical harmonics of any order end in the interface case above. Anything that
            // reaches this line is unsupported, and the exception names its full runtime type.
            default: throw new NotSupportedException("Object of type: " + value?.GetType().FullName);
        }
    }

    /// <summary>
    /// Returns a new, empty Data holder for a declared field type. Matching uses exact Type
    /// equality, so derived or related types do not match and end at the NotSupportedException.
    /// Each value type has a separate holder for its Nullable&lt;T&gt; form: typeof(int) yields
    /// Data_int, while typeof(int?) yields Data_Nullable_int.
    /// </summary>
    public static DataValue InstantiateData(Type type)
    {
        //Primitives
        if (type == typeof(byte)) return new Data_byte();
        // A field declared as byte? gets Data_Nullable_byte, never Data_byte; the two checks do
        // not overlap.
        if (type == typeof(byte?)) return new Data_Nullable_byte();
        if (type == typeof(ushort)) return new Data_ushort();
        if (type == typeof(ushort?)) return new Data_Nullable_ushort();
        if (type == typeof(uint)) return new Data_uint();
        if (type == typeof(uint?)) return new Data_Nullable_uint();
        if (type == typeof(ulong)) return new Data_ulong();
        if (type == typeof(ulong?)) return new Data_Nullable_ulong();

        if (type == typeof(sbyte)) return new Data_sbyte();
        if (type == typeof(sbyte?)) return new Data_Nullable_sbyte();
        if (type == typeof(short)) return new Data_short();
        if (type == typeof(short?)) return new Data_Nullable_short();
        if (type == typeof(int)) return new Data_int();
        if (type == typeof(int?)) return new Data_Nullable_int();
        if (type == typeof(long)) return new Data_long();
        if (type == typeof(long?)) return new Data_Nullable_long();

        if (type == typeof(float)) return new Data_float();
        if (type == typeof(float?)) return new Data_Nullable_float();
        if (type == typeof(double)) return new Data_double();
        if (type == typeof(double?)) return new Data_Nullable_double();
        if (type == typeof(decimal)) return new Data_decimal();
        if (type == typeof(decimal?)) return new Data_Nullable_decimal();

        if (type == typeof(bool)) return new Data_bool();
        if (type == typeof(bool?)) return new Data_Nullable_bool();
        if (type == typeof(char)) return new Data_char();
        if (type == typeof(char?)) return new Data_Nullable_char();
        // string and Uri have no nullable holder, because a nullable annotation on a reference
        // type does not produce a different Type.
        if (type == typeof(string)) return new Data_string();
        if (type == typeof(Uri)) return new Data_Uri();
        if (type == typeof(DateTime)) return new Data_DateTime();
        if (type == typeof(DateTime?)) return new Data_Nullable_DateTime();
        if (type == typeof(TimeSpan)) return new Data_TimeSpan();
        if (type == typeof(TimeSpan?)) return new Data_Nullable_TimeSpan();

        // Colors & Shapes
        if (type == typeof(color)) return new Data_color();
        // These names resolve through the alias directives at the top, which win over the imported
        // ResoniteLink namespace. So typeof(color) here is Elements.Core.color, not the link
        // struct.
        if (type == typeof(color?)) return new Data_Nullable_color();
        if (type == typeof(colorX)) return new Data_colorX();
        if (type == typeof(colorX?)) return new Data_Nullable_colorX();
        if (type == typeof(color32)) return new Data_color32();
        if (type == typeof(color32?)) return new Data_Nullable_color32();
        if (type == typeof(Rect)) return new Data_Rect();
        if (type == typeof(Rect?)) return new Data_Nullable_Rect();
        if (type == typeof(IntRect)) return new Data_IntRect();
        if (type == typeof(IntRect?)) return new Data_Nullable_IntRect();
        if (type == typeof(BoundingBox)) return new Data_BoundingBox();
        if (type == typeof(BoundingBox?)) return new Data_Nullable_BoundingBox();

        // Vectors
        if (type == typeof(float2)) return new Data_float2();
        // Every engine vector type also has a nullable holder. Each Type matches at most one
        // check, so the order of these lines does not change the result.
        if (type == typeof(float2?)) return new Data_Nullable_float2();
        if (type == typeof(double2)) return new Data_double2();
        if (type == typeof(double2?)) return new Data_Nullable_double2();
        if (type == typeof(byte2)) return new Data_byte2();
        if (type == typeof(byte2?)) return new Data_Nullable_byte2();
        if (type == typeof(ushort2)) return new Data_ushort2();
        if (type == typeof(ushort2?)) return new Data_Nullable_ushort2();
        if (type == typeof(uint2)) return new Data_uint2();
        if (type == typeof(uint2?)) return new Data_Nullable_uint2();
        if (type == typeof(ulong2)) return new Data_ulong2();
        if (type == typeof(ulong2?)) return new Data_Nullable_ulong2();
        if (type == typeof(sbyte2)) return new Data_sbyte2();
        if (type == typeof(sbyte2?)) return new Data_Nullable_sbyte2();
        if (type == typeof(short2)) return new Data_short2();
        if (type == typeof(short2?)) return new Data_Nullable_short2();
        if (type == typeof(int2)) return new Data_int2();
        if (type == typeof(int2?)) return new Data_Nullable_int2();
        if (type == typeof(long2)) return new Data_long2();
        if (type == typeof(long2?)) return new Data_Nullable_long2();
        if (type == typeof(bool2)) return new Data_bool2();
        if (type == typeof(bool2?)) return new Data_Nullable_bool2();

        if (type == typeof(float3)) return new Data_float3();
        if (type == typeof(float3?)) return new Data_Nullable_float3();
        if (type == typeof(double3)) return new Data_double3();
        if (type == typeof(double3?)) return new Data_Nullable_double3();
        if (type == typeof(byte3)) return new Data_byte3();
        if (type == typeof(byte3?)) return new Data_Nullable_byte3();
        if (type == typeof(ushort3)) return new Data_ushort3();
        if (type == typeof(ushort3?)) return new Data_Nullable_ushort3();
        if (type == typeof(uint3)) return new Data_uint3();
        if (type == typeof(uint3?)) return new Data_Nullable_uint3();
        if (type == typeof(ulong3)) return new Data_ulong3();
        if (type == typeof(ulong3?)) return new Data_Nullable_ulong3();
        if (type == typeof(sbyte3)) return new Data_sbyte3();
        if (type == typeof(sbyte3?)) return new Data_Nullable_sbyte3();
        if (type == typeof(short3)) return new Data_short3();
        if (type == typeof(short3?)) return new Data_Nullable_short3();
        if (type == typeof(int3)) return new Data_int3();
        if (type == typeof(int3?)) return new Data_Nullable_int3();
        if (type == typeof(long3)) return new Data_long3();
        if (type == typeof(long3?)) return new Data_Nullable_long3();
        if (type == typeof(bool3)) return new Data_bool3();
        if (type == typeof(bool3?)) return new Data_Nullable_bool3();

        if (type == typeof(float4)) return new Data_float4();
        if (type == typeof(float4?)) return new Data_Nullable_float4();
        if (type == typeof(double4)) return new Data_double4();
        if (type == typeof(double4?)) return new Data_Nullable_double4();
        if (type == typeof(byte4)) return new Data_byte4();
        if (type == typeof(byte4?)) return new Data_Nullable_byte4();
        if (type == typeof(ushort4)) return new Data_ushort4();
        if (type == typeof(ushort4?)) return new Data_Nullable_ushort4();
        if (type == typeof(uint4)) return new Data_uint4();
        if (type == typeof(uint4?)) return new Data_Nullable_uint4();
        if (type == typeof(ulong4)) return new Data_ulong4();
        if (type == typeof(ulong4?)) return new Data_Nullable_ulong4();
        if (type == typeof(sbyte4)) return new Data_sbyte4();
        if (type == typeof(sbyte4?)) return new Data_Nullable_sbyte4();
        if (type == typeof(short4)) return new Data_short4();
        if (type == typeof(short4?)) return new Data_Nullable_short4();
        if (type == typeof(int4)) return new Data_int4();
        if (type == typeof(int4?)) return new Data_Nullable_int4();
        if (type == typeof(long4)) return new Data_long4();
        if (type == typeof(long4?)) return new Data_Nullable_long4();
        if (type == typeof(bool4)) return new Data_bool4();
        if (type == typeof(bool4?)) return new Data_Nullable_bool4();

        // Other Math
        if (type == typeof(floatQ)) return new Data_floatQ();
        if (type == typeof(floatQ?)) return new Data_Nullable_floatQ();
        if (type == typeof(doubleQ)) return new Data_doubleQ();
        if (type == typeof(doubleQ?)) return new Data_Nullable_doubleQ();

        // Matrices
        if (type == typeof(float2x2)) return new Data_float2x2();
        // Matrices pair up like the rest: typeof(float4x4?) gives Data_Nullable_float4x4 and
        // typeof(float4x4) gives Data_float4x4.
        if (type == typeof(float2x2?)) return new Data_Nullable_float2x2();
        if (type == typeof(double2x2)) return new Data_double2x2();
        if (type == typeof(double2x2?)) return new Data_Nullable_double2x2();
        if (type == typeof(float3x3)) return new Data_float3x3();
        if (type == typeof(float3x3?)) return new Data_Nullable_float3x3();
        if (type == typeof(double3x3)) return new Data_double3x3();
        if (type == typeof(double3x3?)) return new Data_Nullable_double3x3();
        if (type == typeof(float4x4)) return new Data_float4x4();
        if (type == typeof(float4x4?)) return new Data_Nullable_float4x4();
        if (type == typeof(double4x4)) return new Data_double4x4();
        if (type == typeof(double4x4?)) return new Data_Nullable_double4x4();

        // Spherical Harmonics
        if (type.IsSphericalHarmonicsType())
        {
            // Only orders one to four have holders, and each holder serves every coefficient type
            // of its order. A spherical harmonics type of any other order leaves the switch and
            // reaches the throw below.
            switch (type.GetSphericalHarmonicsOrder())
            {
                case 1: return new Data_SphericalHarmonicsL1();
                case 2: return new Data_SphericalHarmonicsL2();
                case 3: return new Data_SphericalHarmonicsL3();
                case 4: return new Data_SphericalHarmonicsL4();
            }
        }

        // Reached for any unlisted Type, such as an enum or an array type.
        throw new NotSupportedException("Type not supported: " + type.FullName);
    }

    //Primitives
    public static byte ToEngine(this byte v) => v;
    /// <summary>
    /// Primitive overloads are identities, since both sides use the same CLR types. With them,
    /// primitive and struct types alike answer the same three method names.
    /// </summary>
    public static byte ToLink(this byte v) => v;
    /// <summary>
    /// ToLinkData is the only step where primitives change form: the value is stored in a new
    /// holder's Value.
    /// </summary>
    public static Data_byte ToLinkData(this byte v) => new Data_byte { Value = v };

    public static ushort ToEngine(this ushort v) => v;
    public static ushort ToLink(this ushort v) => v;
    public static Data_ushort ToLinkData(this ushort v) => new Data_ushort { Value = v };

    public static uint ToEngine(this uint v) => v;
    public static uint ToLink(this uint v) => v;
    public static Data_uint ToLinkData(this uint v) => new Data_uint { Value = v };

    public static ulong ToEngine(this ulong v) => v;
    public static ulong ToLink(this ulong v) => v;
    public static Data_ulong ToLinkData(this ulong v) => new Data_ulong { Value = v };

    public static sbyte ToEngine(this sbyte v) => v;
    public static sbyte ToLink(this sbyte v) => v;
    public static Data_sbyte ToLinkData(this sbyte v) => new Data_sbyte { Value = v };

    public static short ToEngine(this short v) => v;
    public static short ToLink(this short v) => v;
    public static Data_short ToLinkData(this short v) => new Data_short { Value = v };

    public static int ToEngine(this int v) => v;
    public static int ToLink(this int v) => v;
    /// <summary>
    /// Integer types are stored at their own width, so a long keeps all 64 bits and nothing is
    /// narrowed.
    /// </summary>
    public static Data_int ToLinkData(this int v) => new Data_int { Value = v };

    public static long ToEngine(this long v) => v;
    public static long ToLink(this long v) => v;
    public static Data_long ToLinkData(this long v) => new Data_long { Value = v };

    public static float ToEngine(this float v) => v;
    public static float ToLink(this float v) => v;
    public static Data_float ToLinkData(this float v) => new Data_float { Value = v };

    public static double ToEngine(this double v) => v;
    public static double ToLink(this double v) => v;
    public static Data_double ToLinkData(this double v) => new Data_double { Value = v };

    public static decimal ToEngine(this decimal v) => v;
    public static decimal ToLink(this decimal v) => v;
    /// <summary>
    /// decimal keeps its exact base-10 value in the holder.
    /// </summary>
    public static Data_decimal ToLinkData(this decimal v) => new Data_decimal { Value = v };

    public static bool ToEngine(this bool v) => v;
    public static bool ToLink(this bool v) => v;
    public static Data_bool ToLinkData(this bool v) => new Data_bool { Value = v };

    public static char ToEngine(this char v) => v;
    public static char ToLink(this char v) => v;
    public static Data_char ToLinkData(this char v) => new Data_char { Value = v };

    /// <summary>
    /// A direct call with a null string returns null, and ToLinkData stores a null Value instead of
    /// throwing. EngineToLinkData never reaches these overloads with null, though.
    /// </summary>
    public static string ToEngine(this string v) => v;
    public static string ToLink(this string v) => v;
    public static Data_string ToLinkData(this string v) => new Data_string { Value = v };

    public static Uri ToEngine(this Uri v) => v;
    public static Uri ToLink(this Uri v) => v;
    public static Data_Uri ToLinkData(this Uri v) => new Data_Uri { Value = v };

    public static DateTime ToEngine(this DateTime v) => v;
    public static DateTime ToLink(this DateTime v) => v;
    /// <summary>
    /// DateTime is stored as is, with its ticks and Kind untouched.
    /// </summary>
    public static Data_DateTime ToLinkData(this DateTime v) => new Data_DateTime { Value = v };

    public static TimeSpan ToEngine(this TimeSpan v) => v;
    public static TimeSpan ToLink(this TimeSpan v) => v;
    /// <summary>
    /// TimeSpan ends the primitive section. Everything below converts by reinterpretation, field
    /// copies or reflection.
    /// </summary>
    public static Data_TimeSpan ToLinkData(this TimeSpan v) => new Data_TimeSpan { Value = v };

    // Colors & Shapes
    public static Elements.Core.color ToEngine(this ResoniteLink.color v)
        => Unsafe.As<ResoniteLink.color, Elements.Core.color>(ref v);

    /// <summary>
    /// Unsafe.As reinterprets the memory of the by-value parameter as the other struct, with no
    /// field mapping and no checks. This is correct only while both structs have the same size,
    /// field order and field types. A reordered field silently swaps values, and a larger target
    /// reads past the parameter. The result is returned by value, so the caller gets its own copy.
    /// </summary>
    public static ResoniteLink.color ToLink(this Elements.Core.color v)
        => Unsafe.As<Elements.Core.color, ResoniteLink.color>(ref v);

    /// <summary>
    /// Holders for reinterpreted structs store the link-side value that ToLink produces.
    /// </summary>
    public static Data_color ToLinkData(this Elements.Core.color v)
         => new Data_color { Value = v.ToLink() };

    /// <summary>
    /// colorX has no reinterpreting pair; its ToEngine and ToLink are the field-copying methods at
    /// the top of the class.
    /// </summary>
    public static Data_colorX ToLinkData(this colorX v)
        => new Data_colorX { Value = v.ToLink() };

    /// <summary>
    /// color32 is reinterpreted too, so its channels must have the same order and width on both
    /// sides.
    /// </summary>
    public static Elements.Core.color32 ToEngine(this ResoniteLink.color32 v)
        => Unsafe.As<ResoniteLink.color32, Elements.Core.color32>(ref v);

    /// <summary>
    /// Both directions use the same reinterpretation. With matching layouts, ToEngine(ToLink(c))
    /// returns c bit for bit.
    /// </summary>
    public static ResoniteLink.color32 ToLink(this Elements.Core.color32 v)
        => Unsafe.As<Elements.Core.color32, ResoniteLink.color32>(ref v);

    public static Data_color32 ToLinkData(this Elements.Core.color32 v)
        => new Data_color32 { Value = v.ToLink() };

    /// <summary>
    /// Rect fields must mean the same thing on both sides, not only have the same types.
    /// Reinterpretation copies positions and cannot convert between different ways of describing a
    /// rectangle.
    /// </summary>
    public static Elements.Core.Rect ToEngine(this ResoniteLink.Rect v)
        => Unsafe.As<ResoniteLink.Rect, Elements.Core.Rect>(ref v);

    public static ResoniteLink.Rect ToLink(this Elements.Core.Rect v)
        => Unsafe.As<Elements.Core.Rect, ResoniteLink.Rect>(ref v);

    public static Data_Rect ToLinkData(this Elements.Core.Rect v)
        => new Data_Rect { Value = v.ToLink() };

    public static Elements.Core.IntRect ToEngine(this ResoniteLink.IntRect v)
        => Unsafe.As<ResoniteLink.IntRect, Elements.Core.IntRect>(ref v);

    public static ResoniteLink.IntRect ToLink(this Elements.Core.IntRect v)
        => Unsafe.As<Elements.Core.IntRect, ResoniteLink.IntRect>(ref v);

    public static Data_IntRect ToLinkData(this Elements.Core.IntRect v)
        => new Data_IntRect { Value = v.ToLink() };

    /// <summary>
    /// BoundingBox is copied byte for byte, so both definitions must store the same fields in the
    /// same order.
    /// </summary>
    public static Elements.Core.BoundingBox ToEngine(this ResoniteLink.BoundingBox v)
        => Unsafe.As<ResoniteLink.BoundingBox, Elements.Core.BoundingBox>(ref v);

    public static ResoniteLink.BoundingBox ToLink(this Elements.Core.BoundingBox v)
        => Unsafe.As<Elements.Core.BoundingBox, ResoniteLink.BoundingBox>(ref v);

    public static Data_BoundingBox ToLinkData(this Elements.Core.BoundingBox v)
        => new Data_BoundingBox { Value = v.ToLink() };

    // Vectors
    public static Elements.Core.float2 ToEngine(this ResoniteLink.float2 v)
        => Unsafe.As<ResoniteLink.float2, Elements.Core.float2>(ref v);

    /// <summary>
    /// Vector conversions copy components in memory order. With matching layouts, a
    /// ResoniteLink.float2 of (1, 2) becomes an Elements.Core.float2 of (1, 2) without any
    /// per-component work.
    /// </summary>
    public static ResoniteLink.float2 ToLink(this Elements.Core.float2 v)
        => Unsafe.As<Elements.Core.float2, ResoniteLink.float2>(ref v);

    /// <summary>
    /// Each vector ToLinkData wraps exactly one ToLink call, so the layout rule applies to the Data
    /// path too.
    /// </summary>
    public static Data_float2 ToLinkData(this Elements.Core.float2 v)
        => new Data_float2 { Value = v.ToLink() };

    public static Elements.Core.double2 ToEngine(this ResoniteLink.double2 v)
        => Unsafe.As<ResoniteLink.double2, Elements.Core.double2>(ref v);

    public static ResoniteLink.double2 ToLink(this Elements.Core.double2 v)
        => Unsafe.As<Elements.Core.double2, ResoniteLink.double2>(ref v);

    public static Data_double2 ToLinkData(this Elements.Core.double2 v)
        => new Data_double2 { Value = v.ToLink() };

    /// <summary>
    /// Narrow integer vectors such as byte2 need the same element width and the same padding on
    /// both sides; otherwise the copied bytes land in the wrong components.
    /// </summary>
    public static Elements.Core.byte2 ToEngine(this ResoniteLink.byte2 v)
        => Unsafe.As<ResoniteLink.byte2, Elements.Core.byte2>(ref v);

    public static ResoniteLink.byte2 ToLink(this Elements.Core.byte2 v)
        => Unsafe.As<Elements.Core.byte2, ResoniteLink.byte2>(ref v);

    public static Data_byte2 ToLinkData(this Elements.Core.byte2 v)
        => new Data_byte2 { Value = v.ToLink() };

    /// <summary>
    /// Unsigned vectors keep their raw values; a component holding 65535 crosses as 65535.
    /// </summary>
    public static Elements.Core.ushort2 ToEngine(this ResoniteLink.ushort2 v)
        => Unsafe.As<ResoniteLink.ushort2, Elements.Core.ushort2>(ref v);

    public static ResoniteLink.ushort2 ToLink(this Elements.Core.ushort2 v)
        => Unsafe.As<Elements.Core.ushort2, ResoniteLink.ushort2>(ref v);

    public static Data_ushort2 ToLinkData(this Elements.Core.ushort2 v)
        => new Data_ushort2 { Value = v.ToLink() };

    public static Elements.Core.uint2 ToEngine(this ResoniteLink.uint2 v)
        => Unsafe.As<ResoniteLink.uint2, Elements.Core.uint2>(ref v);

    public static ResoniteLink.uint2 ToLink(this Elements.Core.uint2 v)
        => Unsafe.As<Elements.Core.uint2, ResoniteLink.uint2>(ref v);

    public static Data_uint2 ToLinkData(this Elements.Core.uint2 v)
        => new Data_uint2 { Value = v.ToLink() };

    public static Elements.Core.ulong2 ToEngine(this ResoniteLink.ulong2 v)
        => Unsafe.As<ResoniteLink.ulong2, Elements.Core.ulong2>(ref v);

    public static ResoniteLink.ulong2 ToLink(this Elements.Core.ulong2 v)
        => Unsafe.As<Elements.Core.ulong2, ResoniteLink.ulong2>(ref v);

    public static Data_ulong2 ToLinkData(this Elements.Core.ulong2 v)
        => new Data_ulong2 { Value = v.ToLink() };

    /// <summary>
    /// Signed byte vectors keep their stored values, so a component of -128 stays -128.
    /// </summary>
    public static Elements.Core.sbyte2 ToEngine(this ResoniteLink.sbyte2 v)
        => Unsafe.As<ResoniteLink.sbyte2, Elements.Core.sbyte2>(ref v);

    public static ResoniteLink.sbyte2 ToLink(this Elements.Core.sbyte2 v)
        => Unsafe.As<Elements.Core.sbyte2, ResoniteLink.sbyte2>(ref v);

    public static Data_sbyte2 ToLinkData(this Elements.Core.sbyte2 v)
        => new Data_sbyte2 { Value = v.ToLink() };

    public static Elements.Core.short2 ToEngine(this ResoniteLink.short2 v)
        => Unsafe.As<ResoniteLink.short2, Elements.Core.short2>(ref v);

    public static ResoniteLink.short2 ToLink(this Elements.Core.short2 v)
        => Unsafe.As<Elements.Core.short2, ResoniteLink.short2>(ref v);

    public static Data_short2 ToLinkData(this Elements.Core.short2 v)
        => new Data_short2 { Value = v.ToLink() };

    public static Elements.Core.int2 ToEngine(this ResoniteLink.int2 v)
        => Unsafe.As<ResoniteLink.int2, Elements.Core.int2>(ref v);

    public static ResoniteLink.int2 ToLink(this Elements.Core.int2 v)
        => Unsafe.As<Elements.Core.int2, ResoniteLink.int2>(ref v);

    public static Data_int2 ToLinkData(this Elements.Core.int2 v)
        => new Data_int2 { Value = v.ToLink() };

    public static Elements.Core.long2 ToEngine(this ResoniteLink.long2 v)
        => Unsafe.As<ResoniteLink.long2, Elements.Core.long2>(ref v);

    public static ResoniteLink.long2 ToLink(this Elements.Core.long2 v)
        => Unsafe.As<Elements.Core.long2, ResoniteLink.long2>(ref v);

    public static Data_long2 ToLinkData(this Elements.Core.long2 v)
        => new Data_long2 { Value = v.ToLink() };

    /// <summary>
    /// bool vectors are reinterpreted too, so both sides must store each bool with the same width.
    /// </summary>
    public static Elements.Core.bool2 ToEngine(this ResoniteLink.bool2 v)
        => Unsafe.As<ResoniteLink.bool2, Elements.Core.bool2>(ref v);

    public static ResoniteLink.bool2 ToLink(this Elements.Core.bool2 v)
        => Unsafe.As<Elements.Core.bool2, ResoniteLink.bool2>(ref v);

    public static Data_bool2 ToLinkData(this Elements.Core.bool2 v)
        => new Data_bool2 { Value = v.ToLink() };

    // 3D Vectors
    public static Elements.Core.float3 ToEngine(this ResoniteLink.float3 v)
        => Unsafe.As<ResoniteLink.float3, Elements.Core.float3>(ref v);

    /// <summary>
    /// Three-component vectors follow the same rule. Unsafe.As copies exactly the size of the
    /// target struct, padding included.
    /// </summary>
    public static ResoniteLink.float3 ToLink(this Elements.Core.float3 v)
        => Unsafe.As<Elements.Core.float3, ResoniteLink.float3>(ref v);

    public static Data_float3 ToLinkData(this Elements.Core.float3 v)
        => new Data_float3 { Value = v.ToLink() };

    public static Elements.Core.double3 ToEngine(this ResoniteLink.double3 v)
        => Unsafe.As<ResoniteLink.double3, Elements.Core.double3>(ref v);

    public static ResoniteLink.double3 ToLink(this Elements.Core.double3 v)
        => Unsafe.As<Elements.Core.double3, ResoniteLink.double3>(ref v);

    public static Data_double3 ToLinkData(this Elements.Core.double3 v)
        => new Data_double3 { Value = v.ToLink() };

    /// <summary>
    /// For byte3, any padding a struct adds must be the same on both sides, or the total size
    /// differs and the copy reads or drops bytes.
    /// </summary>
    public static Elements.Core.byte3 ToEngine(this ResoniteLink.byte3 v)
        => Unsafe.As<ResoniteLink.byte3, Elements.Core.byte3>(ref v);

    public static ResoniteLink.byte3 ToLink(this Elements.Core.byte3 v)
        => Unsafe.As<Elements.Core.byte3, ResoniteLink.byte3>(ref v);

    public static Data_byte3 ToLinkData(this Elements.Core.byte3 v)
        => new Data_byte3 { Value = v.ToLink() };

    public static Elements.Core.ushort3 ToEngine(this ResoniteLink.ushort3 v)
        => Unsafe.As<ResoniteLink.ushort3, Elements.Core.ushort3>(ref v);

    public static ResoniteLink.ushort3 ToLink(this Elements.Core.ushort3 v)
        => Unsafe.As<Elements.Core.ushort3, ResoniteLink.ushort3>(ref v);

    public static Data_ushort3 ToLinkData(this Elements.Core.ushort3 v)
        => new Data_ushort3 { Value = v.ToLink() };

    public static Elements.Core.uint3 ToEngine(this ResoniteLink.uint3 v)
        => Unsafe.As<ResoniteLink.uint3, Elements.Core.uint3>(ref v);

    public static ResoniteLink.uint3 ToLink(this Elements.Core.uint3 v)
        => Unsafe.As<Elements.Core.uint3, ResoniteLink.uint3>(ref v);

    public static Data_uint3 ToLinkData(this Elements.Core.uint3 v)
        => new Data_uint3 { Value = v.ToLink() };

    public static Elements.Core.ulong3 ToEngine(this ResoniteLink.ulong3 v)
        => Unsafe.As<ResoniteLink.ulong3, Elements.Core.ulong3>(ref v);

    public static ResoniteLink.ulong3 ToLink(this Elements.Core.ulong3 v)
        => Unsafe.As<Elements.Core.ulong3, ResoniteLink.ulong3>(ref v);

    public static Data_ulong3 ToLinkData(this Elements.Core.ulong3 v)
        => new Data_ulong3 { Value = v.ToLink() };

    public static Elements.Core.sbyte3 ToEngine(this ResoniteLink.sbyte3 v)
        => Unsafe.As<ResoniteLink.sbyte3, Elements.Core.sbyte3>(ref v);

    public static ResoniteLink.sbyte3 ToLink(this Elements.Core.sbyte3 v)
        => Unsafe.As<Elements.Core.sbyte3, ResoniteLink.sbyte3>(ref v);

    public static Data_sbyte3 ToLinkData(this Elements.Core.sbyte3 v)
        => new Data_sbyte3 { Value = v.ToLink() };

    public static Elements.Core.short3 ToEngine(this ResoniteLink.short3 v)
        => Unsafe.As<ResoniteLink.short3, Elements.Core.short3>(ref v);

    public static ResoniteLink.short3 ToLink(this Elements.Core.short3 v)
        => Unsafe.As<Elements.Core.short3, ResoniteLink.short3>(ref v);

    public static Data_short3 ToLinkData(this Elements.Core.short3 v)
        => new Data_short3 { Value = v.ToLink() };

    /// <summary>
    /// int3 and its siblings apply no sign or range conversion: an int3 of (-1, 0, 1) arrives as
    /// (-1, 0, 1).
    /// </summary>
    public static Elements.Core.int3 ToEngine(this ResoniteLink.int3 v)
        => Unsafe.As<ResoniteLink.int3, Elements.Core.int3>(ref v);

    public static ResoniteLink.int3 ToLink(this Elements.Core.int3 v)
        => Unsafe.As<Elements.Core.int3, ResoniteLink.int3>(ref v);

    public static Data_int3 ToLinkData(this Elements.Core.int3 v)
        => new Data_int3 { Value = v.ToLink() };

    public static Elements.Core.long3 ToEngine(this ResoniteLink.long3 v)
        => Unsafe.As<ResoniteLink.long3, Elements.Core.long3>(ref v);

    public static ResoniteLink.long3 ToLink(this Elements.Core.long3 v)
        => Unsafe.As<Elements.Core.long3, ResoniteLink.long3>(ref v);

    public static Data_long3 ToLinkData(this Elements.Core.long3 v)
        => new Data_long3 { Value = v.ToLink() };

    public static Elements.Core.bool3 ToEngine(this ResoniteLink.bool3 v)
        => Unsafe.As<ResoniteLink.bool3, Elements.Core.bool3>(ref v);

    public static ResoniteLink.bool3 ToLink(this Elements.Core.bool3 v)
        => Unsafe.As<Elements.Core.bool3, ResoniteLink.bool3>(ref v);

    public static Data_bool3 ToLinkData(this Elements.Core.bool3 v)
        => new Data_bool3 { Value = v.ToLink() };

    // 4D Vectors
    public static Elements.Core.float4 ToEngine(this ResoniteLink.float4 v)
        => Unsafe.As<ResoniteLink.float4, Elements.Core.float4>(ref v);

    /// <summary>
    /// Four-component vectors copy their four elements in stored order, so the component order must
    /// match on both sides.
    /// </summary>
    public static ResoniteLink.float4 ToLink(this Elements.Core.float4 v)
        => Unsafe.As<Elements.Core.float4, ResoniteLink.float4>(ref v);

    public static Data_float4 ToLinkData(this Elements.Core.float4 v)
        => new Data_float4 { Value = v.ToLink() };

    public static Elements.Core.double4 ToEngine(this ResoniteLink.double4 v)
        => Unsafe.As<ResoniteLink.double4, Elements.Core.double4>(ref v);

    public static ResoniteLink.double4 ToLink(this Elements.Core.double4 v)
        => Unsafe.As<Elements.Core.double4, ResoniteLink.double4>(ref v);

    public static Data_double4 ToLinkData(this Elements.Core.double4 v)
        => new Data_double4 { Value = v.ToLink() };

    /// <summary>
    /// byte4 converts with one reinterpretation like color32, but the two are distinct types, and
    /// no overload here maps one to the other.
    /// </summary>
    public static Elements.Core.byte4 ToEngine(this ResoniteLink.byte4 v)
        => Unsafe.As<ResoniteLink.byte4, Elements.Core.byte4>(ref v);

    public static ResoniteLink.byte4 ToLink(this Elements.Core.byte4 v)
        => Unsafe.As<Elements.Core.byte4, ResoniteLink.byte4>(ref v);

    public static Data_byte4 ToLinkData(this Elements.Core.byte4 v)
        => new Data_byte4 { Value = v.ToLink() };

    public static Elements.Core.ushort4 ToEngine(this ResoniteLink.ushort4 v)
        => Unsafe.As<ResoniteLink.ushort4, Elements.Core.ushort4>(ref v);

    public static ResoniteLink.ushort4 ToLink(this Elements.Core.ushort4 v)
        => Unsafe.As<Elements.Core.ushort4, ResoniteLink.ushort4>(ref v);

    public static Data_ushort4 ToLinkData(this Elements.Core.ushort4 v)
        => new Data_ushort4 { Value = v.ToLink() };

    public static Elements.Core.uint4 ToEngine(this ResoniteLink.uint4 v)
        => Unsafe.As<ResoniteLink.uint4, Elements.Core.uint4>(ref v);

    public static ResoniteLink.uint4 ToLink(this Elements.Core.uint4 v)
        => Unsafe.As<Elements.Core.uint4, ResoniteLink.uint4>(ref v);

    public static Data_uint4 ToLinkData(this Elements.Core.uint4 v)
        => new Data_uint4 { Value = v.ToLink() };

    public static Elements.Core.ulong4 ToEngine(this ResoniteLink.ulong4 v)
        => Unsafe.As<ResoniteLink.ulong4, Elements.Core.ulong4>(ref v);

    public static ResoniteLink.ulong4 ToLink(this Elements.Core.ulong4 v)
        => Unsafe.As<Elements.Core.ulong4, ResoniteLink.ulong4>(ref v);

    public static Data_ulong4 ToLinkData(this Elements.Core.ulong4 v)
        => new Data_ulong4 { Value = v.ToLink() };

    public static Elements.Core.sbyte4 ToEngine(this ResoniteLink.sbyte4 v)
        => Unsafe.As<ResoniteLink.sbyte4, Elements.Core.sbyte4>(ref v);

    public static ResoniteLink.sbyte4 ToLink(this Elements.Core.sbyte4 v)
        => Unsafe.As<Elements.Core.sbyte4, ResoniteLink.sbyte4>(ref v);

    public static Data_sbyte4 ToLinkData(this Elements.Core.sbyte4 v)
        => new Data_sbyte4 { Value = v.ToLink() };

    public static Elements.Core.short4 ToEngine(this ResoniteLink.short4 v)
        => Unsafe.As<ResoniteLink.short4, Elements.Core.short4>(ref v);

    public static ResoniteLink.short4 ToLink(this Elements.Core.short4 v)
        => Unsafe.As<Elements.Core.short4, ResoniteLink.short4>(ref v);

    public static Data_short4 ToLinkData(this Elements.Core.short4 v)
        => new Data_short4 { Value = v.ToLink() };

    public static Elements.Core.int4 ToEngine(this ResoniteLink.int4 v)
        => Unsafe.As<ResoniteLink.int4, Elements.Core.int4>(ref v);

    public static ResoniteLink.int4 ToLink(this Elements.Core.int4 v)
        => Unsafe.As<Elements.Core.int4, ResoniteLink.int4>(ref v);

    public static Data_int4 ToLinkData(this Elements.Core.int4 v)
        => new Data_int4 { Value = v.ToLink() };

    public static Elements.Core.long4 ToEngine(this ResoniteLink.long4 v)
        => Unsafe.As<ResoniteLink.long4, Elements.Core.long4>(ref v);

    public static ResoniteLink.long4 ToLink(this Elements.Core.long4 v)
        => Unsafe.As<Elements.Core.long4, ResoniteLink.long4>(ref v);

    public static Data_long4 ToLinkData(this Elements.Core.long4 v)
        => new Data_long4 { Value = v.ToLink() };

    /// <summary>
    /// bool4 follows the bool2 rule about the width of each element.
    /// </summary>
    public static Elements.Core.bool4 ToEngine(this ResoniteLink.bool4 v)
        => Unsafe.As<ResoniteLink.bool4, Elements.Core.bool4>(ref v);

    public static ResoniteLink.bool4 ToLink(this Elements.Core.bool4 v)
        => Unsafe.As<Elements.Core.bool4, ResoniteLink.bool4>(ref v);

    public static Data_bool4 ToLinkData(this Elements.Core.bool4 v)
        => new Data_bool4 { Value = v.ToLink() };

    // Other Math
    public static Elements.Core.floatQ ToEngine(this ResoniteLink.floatQ v)
        => Unsafe.As<ResoniteLink.floatQ, Elements.Core.floatQ>(ref v);

    /// <summary>
    /// Quaternions are reinterpreted like vectors, so the stored component order must match.
    /// Nothing is normalised or reordered.
    /// </summary>
    public static ResoniteLink.floatQ ToLink(this Elements.Core.floatQ v)
        => Unsafe.As<Elements.Core.floatQ, ResoniteLink.floatQ>(ref v);

    public static Data_floatQ ToLinkData(this Elements.Core.floatQ v)
        => new Data_floatQ { Value = v.ToLink() };

    /// <summary>
    /// doubleQ follows the same rule at double precision.
    /// </summary>
    public static Elements.Core.doubleQ ToEngine(this ResoniteLink.doubleQ v)
        => Unsafe.As<ResoniteLink.doubleQ, Elements.Core.doubleQ>(ref v);

    public static ResoniteLink.doubleQ ToLink(this Elements.Core.doubleQ v)
        => Unsafe.As<Elements.Core.doubleQ, ResoniteLink.doubleQ>(ref v);

    public static Data_doubleQ ToLinkData(this Elements.Core.doubleQ v)
        => new Data_doubleQ { Value = v.ToLink() };

    // Matrices
    public static Elements.Core.float2x2 ToEngine(this ResoniteLink.float2x2 v)
        => Unsafe.As<ResoniteLink.float2x2, Elements.Core.float2x2>(ref v);

    /// <summary>
    /// Matrices are copied in memory order, so both sides must agree on row-major or column-major
    /// storage. A mismatch would transpose the matrix silently rather than fail.
    /// </summary>
    public static ResoniteLink.float2x2 ToLink(this Elements.Core.float2x2 v)
        => Unsafe.As<Elements.Core.float2x2, ResoniteLink.float2x2>(ref v);

    public static Data_float2x2 ToLinkData(this Elements.Core.float2x2 v)
        => new Data_float2x2 { Value = v.ToLink() };

    public static Elements.Core.double2x2 ToEngine(this ResoniteLink.double2x2 v)
        => Unsafe.As<ResoniteLink.double2x2, Elements.Core.double2x2>(ref v);

    public static ResoniteLink.double2x2 ToLink(this Elements.Core.double2x2 v)
        => Unsafe.As<Elements.Core.double2x2, ResoniteLink.double2x2>(ref v);

    public static Data_double2x2 ToLinkData(this Elements.Core.double2x2 v)
        => new Data_double2x2 { Value = v.ToLink() };

    public static Elements.Core.float3x3 ToEngine(this ResoniteLink.float3x3 v)
        => Unsafe.As<ResoniteLink.float3x3, Elements.Core.float3x3>(ref v);

    public static ResoniteLink.float3x3 ToLink(this Elements.Core.float3x3 v)
        => Unsafe.As<Elements.Core.float3x3, ResoniteLink.float3x3>(ref v);

    public static Data_float3x3 ToLinkData(this Elements.Core.float3x3 v)
        => new Data_float3x3 { Value = v.ToLink() };

    public static Elements.Core.double3x3 ToEngine(this ResoniteLink.double3x3 v)
        => Unsafe.As<ResoniteLink.double3x3, Elements.Core.double3x3>(ref v);

    public static ResoniteLink.double3x3 ToLink(this Elements.Core.double3x3 v)
        => Unsafe.As<Elements.Core.double3x3, ResoniteLink.double3x3>(ref v);

    public static Data_double3x3 ToLinkData(this Elements.Core.double3x3 v)
        => new Data_double3x3 { Value = v.ToLink() };

    /// <summary>
    /// For float4x4, every stored element keeps its position, so a translation held in certain
    /// slots on one side lands in the same slots on the other.
    /// </summary>
    public static Elements.Core.float4x4 ToEngine(this ResoniteLink.float4x4 v)
        => Unsafe.As<ResoniteLink.float4x4, Elements.Core.float4x4>(ref v);

    public static ResoniteLink.float4x4 ToLink(this Elements.Core.float4x4 v)
        => Unsafe.As<Elements.Core.float4x4, ResoniteLink.float4x4>(ref v);

    public static Data_float4x4 ToLinkData(this Elements.Core.float4x4 v)
        => new Data_float4x4 { Value = v.ToLink() };

    public static Elements.Core.double4x4 ToEngine(this ResoniteLink.double4x4 v)
        => Unsafe.As<ResoniteLink.double4x4, Elements.Core.double4x4>(ref v);

    public static ResoniteLink.double4x4 ToLink(this Elements.Core.double4x4 v)
        => Unsafe.As<Elements.Core.double4x4, ResoniteLink.double4x4>(ref v);

    /// <summary>
    /// double4x4 is the last reinterpreted pair. The types after this point are handled by Type
    /// mapping or through reflection.
    /// </summary>
    public static Data_double4x4 ToLinkData(this Elements.Core.double4x4 v)
        => new Data_double4x4 { Value = v.ToLink() };

    /// <summary>
    /// Maps a link-side Type to its engine-side Type for colorX and the reinterpreted structs. Any
    /// other Type, including primitives, nullable types and spherical harmonics, is returned
    /// unchanged. So typeof(ResoniteLink.float3) gives typeof(Elements.Core.float3), while
    /// typeof(float) gives typeof(float).
    /// </summary>
    public static Type LinkToEngine(Type type)
    {
        //Colors & Shapes
        if (type == typeof(ResoniteLink.color)) return typeof(Elements.Core.color);
        // colorX is mapped like the rest, even though its value conversion is a field copy rather
        // than a reinterpretation.
        if (type == typeof(ResoniteLink.colorX)) return typeof(Elements.Core.colorX);
        if (type == typeof(ResoniteLink.color32)) return typeof(Elements.Core.color32);
        if (type == typeof(ResoniteLink.Rect)) return typeof(Elements.Core.Rect);
        if (type == typeof(ResoniteLink.IntRect)) return typeof(Elements.Core.IntRect);
        if (type == typeof(ResoniteLink.BoundingBox)) return typeof(Elements.Core.BoundingBox);

        // Vectors
        if (type == typeof(ResoniteLink.float2)) return typeof(Elements.Core.float2);
        // Every vector width and element type has one entry. Nullable vector Types are not listed,
        // so they come back unchanged.
        if (type == typeof(ResoniteLink.double2)) return typeof(Elements.Core.double2);
        if (type == typeof(ResoniteLink.byte2)) return typeof(Elements.Core.byte2);
        if (type == typeof(ResoniteLink.ushort2)) return typeof(Elements.Core.ushort2);
        if (type == typeof(ResoniteLink.uint2)) return typeof(Elements.Core.uint2);
        if (type == typeof(ResoniteLink.ulong2)) return typeof(Elements.Core.ulong2);
        if (type == typeof(ResoniteLink.sbyte2)) return typeof(Elements.Core.sbyte2);
        if (type == typeof(ResoniteLink.short2)) return typeof(Elements.Core.short2);
        if (type == typeof(ResoniteLink.int2)) return typeof(Elements.Core.int2);
        if (type == typeof(ResoniteLink.long2)) return typeof(Elements.Core.long2);
        if (type == typeof(ResoniteLink.bool2)) return typeof(Elements.Core.bool2);

        // 3D Vectors
        if (type == typeof(ResoniteLink.float3)) return typeof(Elements.Core.float3);
        if (type == typeof(ResoniteLink.double3)) return typeof(Elements.Core.double3);
        if (type == typeof(ResoniteLink.byte3)) return typeof(Elements.Core.byte3);
        if (type == typeof(ResoniteLink.ushort3)) return typeof(Elements.Core.ushort3);
        if (type == typeof(ResoniteLink.uint3)) return typeof(Elements.Core.uint3);
        if (type == typeof(ResoniteLink.ulong3)) return typeof(Elements.Core.ulong3);
        if (type == typeof(ResoniteLink.sbyte3)) return typeof(Elements.Core.sbyte3);
        if (type == typeof(ResoniteLink.short3)) return typeof(Elements.Core.short3);
        if (type == typeof(ResoniteLink.int3)) return typeof(Elements.Core.int3);
        if (type == typeof(ResoniteLink.long3)) return typeof(Elements.Core.long3);
        if (type == typeof(ResoniteLink.bool3)) return typeof(Elements.Core.bool3);

        // 4D Vectors
        if (type == typeof(ResoniteLink.float4)) return typeof(Elements.Core.float4);
        if (type == typeof(ResoniteLink.double4)) return typeof(Elements.Core.double4);
        if (type == typeof(ResoniteLink.byte4)) return typeof(Elements.Core.byte4);
        if (type == typeof(ResoniteLink.ushort4)) return typeof(Elements.Core.ushort4);
        if (type == typeof(ResoniteLink.uint4)) return typeof(Elements.Core.uint4);
        if (type == typeof(ResoniteLink.ulong4)) return typeof(Elements.Core.ulong4);
        if (type == typeof(ResoniteLink.sbyte4)) return typeof(Elements.Core.sbyte4);
        if (type == typeof(ResoniteLink.short4)) return typeof(Elements.Core.short4);
        if (type == typeof(ResoniteLink.int4)) return typeof(Elements.Core.int4);
        if (type == typeof(ResoniteLink.long4)) return typeof(Elements.Core.long4);
        if (type == typeof(ResoniteLink.bool4)) return typeof(Elements.Core.bool4);

        // Other Math
        if (type == typeof(ResoniteLink.floatQ)) return typeof(Elements.Core.floatQ);
        // Quaternion Types map one to one, matching the value overloads above.
        if (type == typeof(ResoniteLink.doubleQ)) return typeof(Elements.Core.doubleQ);

        // Matrices
        if (type == typeof(ResoniteLink.float2x2)) return typeof(Elements.Core.float2x2);
        if (type == typeof(ResoniteLink.double2x2)) return typeof(Elements.Core.double2x2);
        if (type == typeof(ResoniteLink.float3x3)) return typeof(Elements.Core.float3x3);
        if (type == typeof(ResoniteLink.double3x3)) return typeof(Elements.Core.double3x3);
        if (type == typeof(ResoniteLink.float4x4)) return typeof(Elements.Core.float4x4);
        if (type == typeof(ResoniteLink.double4x4)) return typeof(Elements.Core.double4x4);

        // Falling through is not an error: callers get the input Type back, which is the right
        // answer for types both sides share.
        return type;
    }

    /// <summary>
    /// Mirror of LinkToEngine(Type). The two lists must stay in step, or a Type would not map back
    /// to where it started.
    /// </summary>
    public static Type EngineToLink(Type type)
    {
        //Colors & Shapes
        if (type == typeof(Elements.Core.color)) return typeof(ResoniteLink.color);
        if (type == typeof(Elements.Core.colorX)) return typeof(ResoniteLink.colorX);
        if (type == typeof(Elements.Core.color32)) return typeof(ResoniteLink.color32);
        if (type == typeof(Elements.Core.Rect)) return typeof(ResoniteLink.Rect);
        if (type == typeof(Elements.Core.IntRect)) return typeof(ResoniteLink.IntRect);
        if (type == typeof(Elements.Core.BoundingBox)) return typeof(ResoniteLink.BoundingBox);

        // Vectors
        if (type == typeof(Elements.Core.float2)) return typeof(ResoniteLink.float2);
        // Each entry must name the struct that the corresponding ToLink overload returns, so that
        // a mapped Type and a converted value agree.
        if (type == typeof(Elements.Core.double2)) return typeof(ResoniteLink.double2);
        if (type == typeof(Elements.Core.byte2)) return typeof(ResoniteLink.byte2);
        if (type == typeof(Elements.Core.ushort2)) return typeof(ResoniteLink.ushort2);
        if (type == typeof(Elements.Core.uint2)) return typeof(ResoniteLink.uint2);
        if (type == typeof(Elements.Core.ulong2)) return typeof(ResoniteLink.ulong2);
        if (type == typeof(Elements.Core.sbyte2)) return typeof(ResoniteLink.sbyte2);
        if (type == typeof(Elements.Core.short2)) return typeof(ResoniteLink.short2);
        if (type == typeof(Elements.Core.int2)) return typeof(ResoniteLink.int2);
        if (type == typeof(Elements.Core.long2)) return typeof(ResoniteLink.long2);
        if (type == typeof(Elements.Core.bool2)) return typeof(ResoniteLink.bool2);

        // 3D Vectors
        if (type == typeof(Elements.Core.float3)) return typeof(ResoniteLink.float3);
        if (type == typeof(Elements.Core.double3)) return typeof(ResoniteLink.double3);
        if (type == typeof(Elements.Core.byte3)) return typeof(ResoniteLink.byte3);
        if (type == typeof(Elements.Core.ushort3)) return typeof(ResoniteLink.ushort3);
        if (type == typeof(Elements.Core.uint3)) return typeof(ResoniteLink.uint3);
        if (type == typeof(Elements.Core.ulong3)) return typeof(ResoniteLink.ulong3);
        if (type == typeof(Elements.Core.sbyte3)) return typeof(ResoniteLink.sbyte3);
        if (type == typeof(Elements.Core.short3)) return typeof(ResoniteLink.short3);
        if (type == typeof(Elements.Core.int3)) return typeof(ResoniteLink.int3);
        if (type == typeof(Elements.Core.long3)) return typeof(ResoniteLink.long3);
        if (type == typeof(Elements.Core.bool3)) return typeof(ResoniteLink.bool3);

        // 4D Vectors
        if (type == typeof(Elements.Core.float4)) return typeof(ResoniteLink.float4);
        if (type == typeof(Elements.Core.double4)) return typeof(ResoniteLink.double4);
        if (type == typeof(Elements.Core.byte4)) return typeof(ResoniteLink.byte4);
        if (type == typeof(Elements.Core.ushort4)) return typeof(ResoniteLink.ushort4);
        if (type == typeof(Elements.Core.uint4)) return typeof(ResoniteLink.uint4);
        if (type == typeof(Elements.Core.ulong4)) return typeof(ResoniteLink.ulong4);
        if (type == typeof(Elements.Core.sbyte4)) return typeof(ResoniteLink.sbyte4);
        if (type == typeof(Elements.Core.short4)) return typeof(ResoniteLink.short4);
        if (type == typeof(Elements.Core.int4)) return typeof(ResoniteLink.int4);
        if (type == typeof(Elements.Core.long4)) return typeof(ResoniteLink.long4);
        if (type == typeof(Elements.Core.bool4)) return typeof(ResoniteLink.bool4);

        // Other Math
        if (type == typeof(Elements.Core.floatQ)) return typeof(ResoniteLink.floatQ);
        if (type == typeof(Elements.Core.doubleQ)) return typeof(ResoniteLink.doubleQ);

        // Matrices
        if (type == typeof(Elements.Core.float2x2)) return typeof(ResoniteLink.float2x2);
        if (type == typeof(Elements.Core.double2x2)) return typeof(ResoniteLink.double2x2);
        if (type == typeof(Elements.Core.float3x3)) return typeof(ResoniteLink.float3x3);
        if (type == typeof(Elements.Core.double3x3)) return typeof(ResoniteLink.double3x3);
        if (type == typeof(Elements.Core.float4x4)) return typeof(ResoniteLink.float4x4);
        if (type == typeof(Elements.Core.double4x4)) return typeof(ResoniteLink.double4x4);

        // Unlisted engine Types, including spherical harmonics implementations, come back
        // unchanged.
        return type;
    }

    //Spherical Harmonics
    public static ISphericalHarmonics ToEngine(this ResoniteLink.SphericalHarmonicsL1 sh)
    {
        // The link struct is not generic, so the coefficient type comes from SH0's ValueType,
        // mapped to its engine twin. If that ValueType is ResoniteLink.float3, for example, the
        // result is Elements.Core.float3. SH0 must hold a DataValue, or the cast throws
        // InvalidCastException.
        Type coefficientType = LinkToEngine(((ResoniteLink.DataValue)sh.SH0).ValueType);
        // GetMethod with a generic parameter count of one skips this non-generic overload and
        // finds ToEngine<T>(SphericalHarmonicsL1). MakeGenericMethod closes it over the
        // coefficient type and throws ArgumentException if that type breaks the unmanaged or
        // IEquatable constraint.
        var method = typeof(ResoniteLinkTypeMapper)
            .GetMethod(nameof(ResoniteLinkTypeMapper.ToEngine), 1, [typeof(ResoniteLink.SphericalHarmonicsL1)])
            !.MakeGenericMethod(coefficientType);

        // Invoke wraps any exception thrown inside ToEngine<T> in a TargetInvocationException. The
        // result is cast to ISphericalHarmonics.
        return (ISphericalHarmonics)method.Invoke(null, [sh])!;
    }

    public static ISphericalHarmonics ToEngine(this ResoniteLink.SphericalHarmonicsL2 sh)
    {
        // Same steps as the order-one overload; SH0 of the order-two value decides the coefficient
        // type for all nine coefficients.
        Type coefficientType = LinkToEngine(((ResoniteLink.DataValue)sh.SH0).ValueType);
        var method = typeof(ResoniteLinkTypeMapper)
            .GetMethod(nameof(ResoniteLinkTypeMapper.ToEngine), 1, [typeof(ResoniteLink.SphericalHarmonicsL2)])
            !.MakeGenericMethod(coefficientType);

        return (ISphericalHarmonics)method.Invoke(null, [sh])!;
    }

    /// <summary>
    /// Order three repeats the lookup; the resulting ToEngine&lt;T&gt; reads sixteen coefficients.
    /// </summary>
    public static ISphericalHarmonics ToEngine(this ResoniteLink.SphericalHarmonicsL3 sh)
    {
        Type coefficientType = LinkToEngine(((ResoniteLink.DataValue)sh.SH0).ValueType);
        var method = typeof(ResoniteLinkTypeMapper)
            .GetMethod(nameof(ResoniteLinkTypeMapper.ToEngine), 1, [typeof(ResoniteLink.SphericalHarmonicsL3)])
            !.MakeGenericMethod(coefficientType);

        return (ISphericalHarmonics)method.Invoke(null, [sh])!;
    }

    /// <summary>
    /// Order four repeats it for twenty-five coefficients. Each order has (order + 1) squared
    /// coefficients: 4, 9, 16 and 25 for orders one to four.
    /// </summary>
    public static ISphericalHarmonics ToEngine(this ResoniteLink.SphericalHarmonicsL4 sh)
    {
        Type coefficientType = LinkToEngine(((ResoniteLink.DataValue)sh.SH0).ValueType);
        var method = typeof(ResoniteLinkTypeMapper)
            .GetMethod(nameof(ResoniteLinkTypeMapper.ToEngine), 1, [typeof(ResoniteLink.SphericalHarmonicsL4)])
            !.MakeGenericMethod(coefficientType);

        return (ISphericalHarmonics)method.Invoke(null, [sh])!;
    }

    /// <summary>
    /// Converts an engine spherical harmonics value of unknown coefficient type into the matching
    /// link struct by calling a generic ToLink&lt;T&gt; through reflection.
    /// </summary>
    public static object ToLink(this ISphericalHarmonics sh)
    {
        // Only orders one to four have a link type; any other Order throws before any reflection
        // runs.
        Type returnType = sh.Order switch
        {
            1 => typeof(ResoniteLink.SphericalHarmonicsL1),
            2 => typeof(ResoniteLink.SphericalHarmonicsL2),
            3 => typeof(ResoniteLink.SphericalHarmonicsL3),
            4 => typeof(ResoniteLink.SphericalHarmonicsL4),
            _ => throw new NotImplementedException("Order not implemented: " + sh.Order)
        };

        // Four generic ToLink overloads exist, each returning a different link type, so the first
        // generic ToLink whose return type matches is the right one. It is closed over the value's
        // CoefficientType. An order-two value with float coefficients calls
        // ToLink<float>(SphericalHarmonicsL2<float>). First throws InvalidOperationException if
        // nothing matches.
        var method = typeof(ResoniteLinkTypeMapper).GetMethods().First(m => m.Name == "ToLink" && m.IsGenericMethod && m.ReturnType == returnType).MakeGenericMethod(sh.CoefficientType);
        // Invoke throws ArgumentException if the runtime value is not the exact type the closed
        // method expects, for example when CoefficientType differs from the value's real generic
        // argument.
        return method.Invoke(null, [sh])!;
    }

    /// <summary>
    /// Builds the link struct once through ToLink, then wraps it in the Data holder of the same
    /// order.
    /// </summary>
    public static DataValue ToLinkData(this ISphericalHarmonics sh)
    {
        switch (sh.ToLink())
        {
            case ResoniteLink.SphericalHarmonicsL1 h: return new Data_SphericalHarmonicsL1() { Value = h };
            case ResoniteLink.SphericalHarmonicsL2 h: return new Data_SphericalHarmonicsL2() { Value = h };
            case ResoniteLink.SphericalHarmonicsL3 h: return new Data_SphericalHarmonicsL3() { Value = h };
            case ResoniteLink.SphericalHarmonicsL4 h: return new Data_SphericalHarmonicsL4() { Value = h };

            // Not reached for orders one to four, since ToLink either returns one of the four
            // types above or throws first.
            default: throw new NotSupportedException("Unsupported spherical harmonic order");
        }
    }

    //Engine -> Link
    public static ResoniteLink.SphericalHarmonicsL1 ToLink<T>(this SphericalHarmonicsL1<T> sh) where T : unmanaged, IEquatable<T>
    {
        // Each coefficient is boxed and passed through EngineToLinkData, which picks the holder by
        // runtime type. T must therefore be one of the types listed there, or the call throws
        // NotSupportedException. float3 coefficients, for example, become Data_float3 holders.
        return new ResoniteLink.SphericalHarmonicsL1
        {
            SH0 = sh.sh0.EngineToLinkData(),
            SH1 = sh.sh1.EngineToLinkData(),
            SH2 = sh.sh2.EngineToLinkData(),
            SH3 = sh.sh3.EngineToLinkData(),
        };
    }

    public static ResoniteLink.SphericalHarmonicsL2 ToLink<T>(this SphericalHarmonicsL2<T> sh) where T : unmanaged, IEquatable<T>
    {
        // Nine coefficients, sh0 to sh8, each converted on its own into SH0 to SH8.
        return new ResoniteLink.SphericalHarmonicsL2
        {
            SH0 = sh.sh0.EngineToLinkData(),
            SH1 = sh.sh1.EngineToLinkData(),
            SH2 = sh.sh2.EngineToLinkData(),
            SH3 = sh.sh3.EngineToLinkData(),
            SH4 = sh.sh4.EngineToLinkData(),
            SH5 = sh.sh5.EngineToLinkData(),
            SH6 = sh.sh6.EngineToLinkData(),
            SH7 = sh.sh7.EngineToLinkData(),
            SH8 = sh.sh8.EngineToLinkData(),
        };
    }

    /// <summary>
    /// Sixteen coefficients; each engine field goes to the link field with the same index.
    /// </summary>
    public static ResoniteLink.SphericalHarmonicsL3 ToLink<T>(this SphericalHarmonicsL3<T> sh) where T : unmanaged, IEquatable<T>
    {
        return new ResoniteLink.SphericalHarmonicsL3
        {
            SH0 = sh.sh0.EngineToLinkData(),
            SH1 = sh.sh1.EngineToLinkData(),
            SH2 = sh.sh2.EngineToLinkData(),
            SH3 = sh.sh3.EngineToLinkData(),
            SH4 = sh.sh4.EngineToLinkData(),
            SH5 = sh.sh5.EngineToLinkData(),
            SH6 = sh.sh6.EngineToLinkData(),
            SH7 = sh.sh7.EngineToLinkData(),
            SH8 = sh.sh8.EngineToLinkData(),
            SH9 = sh.sh9.EngineToLinkData(),
            SH10 = sh.sh10.EngineToLinkData(),
            SH11 = sh.sh11.EngineToLinkData(),
            SH12 = sh.sh12.EngineToLinkData(),
            SH13 = sh.sh13.EngineToLinkData(),
            SH14 = sh.sh14.EngineToLinkData(),
            SH15 = sh.sh15.EngineToLinkData(),
        };
    }

    /// <summary>
    /// Twenty-five coefficients. All the holders come from one T, so they share a single holder
    /// type.
    /// </summary>
    public static ResoniteLink.SphericalHarmonicsL4 ToLink<T>(this SphericalHarmonicsL4<T> sh) where T : unmanaged, IEquatable<T>
    {
        return new ResoniteLink.SphericalHarmonicsL4
        {
            SH0 = sh.sh0.EngineToLinkData(),
            SH1 = sh.sh1.EngineToLinkData(),
            SH2 = sh.sh2.EngineToLinkData(),
            SH3 = sh.sh3.EngineToLinkData(),
            SH4 = sh.sh4.EngineToLinkData(),
            SH5 = sh.sh5.EngineToLinkData(),
            SH6 = sh.sh6.EngineToLinkData(),
            SH7 = sh.sh7.EngineToLinkData(),
            SH8 = sh.sh8.EngineToLinkData(),
            SH9 = sh.sh9.EngineToLinkData(),
            SH10 = sh.sh10.EngineToLinkData(),
            SH11 = sh.sh11.EngineToLinkData(),
            SH12 = sh.sh12.EngineToLinkData(),
            SH13 = sh.sh13.EngineToLinkData(),
            SH14 = sh.sh14.EngineToLinkData(),
            SH15 = sh.sh15.EngineToLinkData(),
            SH16 = sh.sh16.EngineToLinkData(),
            SH17 = sh.sh17.EngineToLinkData(),
            SH18 = sh.sh18.EngineToLinkData(),
            SH19 = sh.sh19.EngineToLinkData(),
            SH20 = sh.sh20.EngineToLinkData(),
            SH21 = sh.sh21.EngineToLinkData(),
            SH22 = sh.sh22.EngineToLinkData(),
            SH23 = sh.sh23.EngineToLinkData(),
            SH24 = sh.sh24.EngineToLinkData(),
        };
    }

    //Link  -> Engine
    public static SphericalHarmonicsL1<T> ToEngine<T>(ResoniteLink.SphericalHarmonicsL1 sh) where T : unmanaged, IEquatable<T>
    {
        // Each coefficient is cast to DataValue, and its BoxedValue is converted by LinkToEngine
        // and unboxed to T. Unboxing needs the exact type: a converted value that is not a T
        // throws InvalidCastException, and a null BoxedValue throws NullReferenceException because
        // T is a value type. Only SH0 chose T, so every coefficient must share its type.
        return new SphericalHarmonicsL1<T>
        {
            sh0 = (T)((ResoniteLink.DataValue)sh.SH0).BoxedValue.LinkToEngine()!,
            sh1 = (T)((ResoniteLink.DataValue)sh.SH1).BoxedValue.LinkToEngine()!,
            sh2 = (T)((ResoniteLink.DataValue)sh.SH2).BoxedValue.LinkToEngine()!,
            sh3 = (T)((ResoniteLink.DataValue)sh.SH3).BoxedValue.LinkToEngine()!,
        };
    }

    /// <summary>
    /// Order two applies the same per-coefficient conversion to nine entries.
    /// </summary>
    public static SphericalHarmonicsL2<T> ToEngine<T>(ResoniteLink.SphericalHarmonicsL2 sh) where T : unmanaged, IEquatable<T>
    {
        return new SphericalHarmonicsL2<T>
        {
            sh0 = (T)((ResoniteLink.DataValue)sh.SH0).BoxedValue.LinkToEngine()!,
            sh1 = (T)((ResoniteLink.DataValue)sh.SH1).BoxedValue.LinkToEngine()!,
            sh2 = (T)((ResoniteLink.DataValue)sh.SH2).BoxedValue.LinkToEngine()!,
            sh3 = (T)((ResoniteLink.DataValue)sh.SH3).BoxedValue.LinkToEngine()!,

            sh4 = (T)((ResoniteLink.DataValue)sh.SH4).BoxedValue.LinkToEngine()!,
            sh5 = (T)((ResoniteLink.DataValue)sh.SH5).BoxedValue.LinkToEngine()!,
            sh6 = (T)((ResoniteLink.DataValue)sh.SH6).BoxedValue.LinkToEngine()!,
            sh7 = (T)((ResoniteLink.DataValue)sh.SH7).BoxedValue.LinkToEngine()!,
            sh8 = (T)((ResoniteLink.DataValue)sh.SH8).BoxedValue.LinkToEngine()!,
        };
    }

    /// <summary>
    /// Order three converts sixteen entries the same way; a type mismatch in any one of them fails
    /// the whole conversion.
    /// </summary>
    public static SphericalHarmonicsL3<T> ToEngine<T>(ResoniteLink.SphericalHarmonicsL3 sh) where T : unmanaged, IEquatable<T>
    {
        return new SphericalHarmonicsL3<T>
        {
            sh0 = (T)((ResoniteLink.DataValue)sh.SH0).BoxedValue.LinkToEngine()!,
            sh1 = (T)((ResoniteLink.DataValue)sh.SH1).BoxedValue.LinkToEngine()!,
            sh2 = (T)((ResoniteLink.DataValue)sh.SH2).BoxedValue.LinkToEngine()!,
            sh3 = (T)((ResoniteLink.DataValue)sh.SH3).BoxedValue.LinkToEngine()!,

            sh4 = (T)((ResoniteLink.DataValue)sh.SH4).BoxedValue.LinkToEngine()!,
            sh5 = (T)((ResoniteLink.DataValue)sh.SH5).BoxedValue.LinkToEngine()!,
            sh6 = (T)((ResoniteLink.DataValue)sh.SH6).BoxedValue.LinkToEngine()!,
            sh7 = (T)((ResoniteLink.DataValue)sh.SH7).BoxedValue.LinkToEngine()!,
            sh8 = (T)((ResoniteLink.DataValue)sh.SH8).BoxedValue.LinkToEngine()!,

            sh9 = (T)((ResoniteLink.DataValue)sh.SH9).BoxedValue.LinkToEngine()!,
            sh10 = (T)((ResoniteLink.DataValue)sh.SH10).BoxedValue.LinkToEngine()!,
            sh11 = (T)((ResoniteLink.DataValue)sh.SH11).BoxedValue.LinkToEngine()!,
            sh12 = (T)((ResoniteLink.DataValue)sh.SH12).BoxedValue.LinkToEngine()!,
            sh13 = (T)((ResoniteLink.DataValue)sh.SH13).BoxedValue.LinkToEngine()!,
            sh14 = (T)((ResoniteLink.DataValue)sh.SH14).BoxedValue.LinkToEngine()!,
            sh15 = (T)((ResoniteLink.DataValue)sh.SH15).BoxedValue.LinkToEngine()!,
        };
    }

    /// <summary>
    /// Order four converts twenty-five entries, SH0 to SH24, under the same exact-type rule.
    /// </summary>
    public static SphericalHarmonicsL4<T> ToEngine<T>(ResoniteLink.SphericalHarmonicsL4 sh) where T : unmanaged, IEquatable<T>
    {
        return new SphericalHarmonicsL4<T>
        {
            sh0 = (T)((ResoniteLink.DataValue)sh.SH0).BoxedValue.LinkToEngine()!,
            sh1 = (T)((ResoniteLink.DataValue)sh.SH1).BoxedValue.LinkToEngine()!,
            sh2 = (T)((ResoniteLink.DataValue)sh.SH2).BoxedValue.LinkToEngine()!,
            sh3 = (T)((ResoniteLink.DataValue)sh.SH3).BoxedValue.LinkToEngine()!,

            sh4 = (T)((ResoniteLink.DataValue)sh.SH4).BoxedValue.LinkToEngine()!,
            sh5 = (T)((ResoniteLink.DataValue)sh.SH5).BoxedValue.LinkToEngine()!,
            sh6 = (T)((ResoniteLink.DataValue)sh.SH6).BoxedValue.LinkToEngine()!,
            sh7 = (T)((ResoniteLink.DataValue)sh.SH7).BoxedValue.LinkToEngine()!,
            sh8 = (T)((ResoniteLink.DataValue)sh.SH8).BoxedValue.LinkToEngine()!,

            sh9 = (T)((ResoniteLink.DataValue)sh.SH9).BoxedValue.LinkToEngine()!,
            sh10 = (T)((ResoniteLink.DataValue)sh.SH10).BoxedValue.LinkToEngine()!,
            sh11 = (T)((ResoniteLink.DataValue)sh.SH11).BoxedValue.LinkToEngine()!,
            sh12 = (T)((ResoniteLink.DataValue)sh.SH12).BoxedValue.LinkToEngine()!,
            sh13 = (T)((ResoniteLink.DataValue)sh.SH13).BoxedValue.LinkToEngine()!,
            sh14 = (T)((ResoniteLink.DataValue)sh.SH14).BoxedValue.LinkToEngine()!,
            sh15 = (T)((ResoniteLink.DataValue)sh.SH15).BoxedValue.LinkToEngine()!,

            sh16 = (T)((ResoniteLink.DataValue)sh.SH16).BoxedValue.LinkToEngine()!,
            sh17 = (T)((ResoniteLink.DataValue)sh.SH17).BoxedValue.LinkToEngine()!,
            sh18 = (T)((ResoniteLink.DataValue)sh.SH18).BoxedValue.LinkToEngine()!,
            sh19 = (T)((ResoniteLink.DataValue)sh.SH19).BoxedValue.LinkToEngine()!,
            sh20 = (T)((ResoniteLink.DataValue)sh.SH20).BoxedValue.LinkToEngine()!,
            sh21 = (T)((ResoniteLink.DataValue)sh.SH21).BoxedValue.LinkToEngine()!,
            sh22 = (T)((ResoniteLink.DataValue)sh.SH22).BoxedValue.LinkToEngine()!,
            sh23 = (T)((ResoniteLink.DataValue)sh.SH23).BoxedValue.LinkToEngine()!,
            sh24 = (T)((ResoniteLink.DataValue)sh.SH24).BoxedValue.LinkToEngine()!,
        };
    }
}
