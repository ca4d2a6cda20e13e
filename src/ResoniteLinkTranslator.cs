/*
 * Turns an engine-side synchronized array into the matching typed array object of the ResoniteLink
 * message model. The conversion picks the target type from the source's element type, then builds
 * the result element by element through the shared ResoniteLinkTypeMapper. When the source has no
 * matching element type, the result is null rather than an exception. This leaves the caller to
 * decide what to do with such arrays.
 */
using EnumsNET;
using ResoniteLink;
using System;
using System.Linq;

namespace FenrefenEngine;

public partial class ResoniteLinkTranslator
{
    /// <summary>
    /// Maps one ISyncArray to the link-side SyncArray subtype for the same element type, or to
    /// null. Each branch creates a fresh Array_ object and fills its Values with a new list. That
    /// list is filled right away by ToList, so later edits to the source array don't change an
    /// object already returned.
    /// </summary>
    private ResoniteLink.SyncArray ConvertArray(ISyncArray array)
    {
        // Type patterns match on the runtime closed generic type, so only a SyncArray<T> with one
        // of the listed T values is converted. A null argument matches none of the type patterns
        // and so falls through to the default branch. The element types in the cases are all
        // different, so no two cases can compete for the same SyncArray<T> and their order does
        // not change the result.
        switch (array)
        {
            // Every case has the same shape: project each element through ToLink, then collect the
            // results in source order. The ToLink overload is picked at compile time from the
            // element's static type, here byte. For example, a SyncArray<byte> holding 1, 2, 3
            // yields an Array_byte whose Values has three entries, each ToLink(byte) of the value
            // at that position. An empty source gives an Array_byte with an empty Values list, not
            // null.
            case SyncArray<byte> x1: return new Array_byte() { Values = x1.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<ushort> x2: return new Array_ushort() { Values = x2.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<uint> x3: return new Array_uint() { Values = x3.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<ulong> x4: return new Array_ulong() { Values = x4.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<sbyte> x5: return new Array_sbyte() { Values = x5.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<short> x6: return new Array_short() { Values = x6.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<int> x7: return new Array_int() { Values = x7.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<long> x8: return new Array_long() { Values = x8.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            // The floating-point and decimal cases pass values straight to their own overloads.
            // Any rounding or change of representation happens inside ResoniteLinkTypeMapper, not
            // here.
            case SyncArray<float> x9: return new Array_float() { Values = x9.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<double> x10: return new Array_double() { Values = x10.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<decimal> x11: return new Array_decimal() { Values = x11.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<bool> x13: return new Array_bool() { Values = x13.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<char> x14: return new Array_char() { Values = x14.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            // From here on the element types include reference types such as string and Uri.
            // Handling each element, null ones included, is left entirely to the matching ToLink
            // overload.
            case SyncArray<string> x15: return new Array_string() { Values = x15.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Uri> x16: return new Array_Uri() { Values = x16.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<DateTime> x17: return new Array_DateTime() { Values = x17.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<TimeSpan> x18: return new Array_TimeSpan() { Values = x18.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            // Each of the three color types maps to its own Array_ target, so the element type
            // decides the output type. A SyncArray<color> always becomes an Array_color and never
            // an Array_colorX or an Array_color32.
            case SyncArray<Elements.Core.colorX> x19: return new Array_colorX() { Values = x19.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.color> x20: return new Array_color() { Values = x20.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.color32> x21: return new Array_color32() { Values = x21.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.Rect> x22: return new Array_Rect() { Values = x22.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.IntRect> x23: return new Array_IntRect() { Values = x23.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.BoundingBox> x24: return new Array_BoundingBox() { Values = x24.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            // The vector cases, in two, three and four components, convert whole vectors as single
            // elements. So Values holds exactly one entry per source vector, not one per
            // component. A SyncArray<float2> of length 5 yields five Values entries.
            case SyncArray<Elements.Core.float2> x25: return new Array_float2() { Values = x25.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.double2> x26: return new Array_double2() { Values = x26.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.byte2> x27: return new Array_byte2() { Values = x27.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.ushort2> x28: return new Array_ushort2() { Values = x28.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.uint2> x29: return new Array_uint2() { Values = x29.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.ulong2> x30: return new Array_ulong2() { Values = x30.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.sbyte2> x31: return new Array_sbyte2() { Values = x31.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.short2> x32: return new Array_short2() { Values = x32.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.int2> x33: return new Array_int2() { Values = x33.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.long2> x34: return new Array_long2() { Values = x34.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.bool2> x35: return new Array_bool2() { Values = x35.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.float3> x36: return new Array_float3() { Values = x36.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.double3> x37: return new Array_double3() { Values = x37.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.byte3> x38: return new Array_byte3() { Values = x38.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.ushort3> x39: return new Array_ushort3() { Values = x39.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.uint3> x40: return new Array_uint3() { Values = x40.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.ulong3> x41: return new Array_ulong3() { Values = x41.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.sbyte3> x42: return new Array_sbyte3() { Values = x42.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.short3> x43: return new Array_short3() { Values = x43.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.int3> x44: return new Array_int3() { Values = x44.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.long3> x45: return new Array_long3() { Values = x45.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.bool3> x46: return new Array_bool3() { Values = x46.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.float4> x47: return new Array_float4() { Values = x47.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.double4> x48: return new Array_double4() { Values = x48.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.byte4> x49: return new Array_byte4() { Values = x49.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.ushort4> x50: return new Array_ushort4() { Values = x50.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.uint4> x51: return new Array_uint4() { Values = x51.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.ulong4> x52: return new Array_ulong4() { Values = x52.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.sbyte4> x53: return new Array_sbyte4() { Values = x53.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.short4> x54: return new Array_short4() { Values = x54.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.int4> x55: return new Array_int4() { Values = x55.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.long4> x56: return new Array_long4() { Values = x56.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.bool4> x57: return new Array_bool4() { Values = x57.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            // The quaternion arrays keep single and double precision apart, one Array_ type per
            // precision, just like the vector cases.
            case SyncArray<Elements.Core.floatQ> x58: return new Array_floatQ() { Values = x58.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.doubleQ> x59: return new Array_doubleQ() { Values = x59.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            // The matrix cases, from 2x2 to 4x4, likewise map each whole matrix to one element of
            // the target list.
            case SyncArray<Elements.Core.float2x2> x60: return new Array_float2x2() { Values = x60.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.double2x2> x61: return new Array_double2x2() { Values = x61.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.float3x3> x62: return new Array_float3x3() { Values = x62.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.double3x3> x63: return new Array_double3x3() { Values = x63.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.float4x4> x64: return new Array_float4x4() { Values = x64.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            case SyncArray<Elements.Core.double4x4> x65: return new Array_double4x4() { Values = x65.Select(v => ResoniteLinkTypeMapper.ToLink(v)).ToList() };
            // This null covers a null argument and any SyncArray whose element type has no case
            // above. Callers must check for null before using the result.
            default: return null;
        }
    }
}
