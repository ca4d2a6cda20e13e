#pragma warning disable CS1591
using System;
using Elements.Core;

namespace FenrefenEngine;

public partial class ResoniteLinkTranslator
{
    /// <summary>
    /// Returns a new link field for the given engine field, or whatever the two fallback attempts
    /// return when no case matches; that result is null if both of them give null. Cases are tested
    /// from top to bottom and the first match returns at once. A field object that implements more
    /// than one of the listed IField interfaces is therefore converted by whichever case appears
    /// first. A null field matches no type pattern and goes straight to the fallbacks.
    /// </summary>
    private ResoniteLink.Field ConvertField(IField field)
    {
        // Each case is a type pattern on a closed generic interface, and IField<int> and
        // IField<int?> are different types, so a field of one never matches the case of the other.
        // No numeric widening happens either: an IField<float> is not caught by the double case,
        // and an IField<short> is not caught by the int case.
        switch (field)
        {
            // SyncType is tested before every IField case, so a field that is a SyncType goes to
            // ConvertTypeField even if it would also match one of the generic patterns below.
            // Moving this case further down would change which converter handles such fields.
            case SyncType syncField:
                return ConvertTypeField(syncField);
            // Plain value cases read Value once, pass it to the ToLink overload for the exact
            // element type (here byte), and wrap the result in a freshly created link object.
            // Nothing is cached or shared between calls.
            case IField<byte> byteField:
                return new ResoniteLink.Field_byte { Value = ResoniteLinkTypeMapper.ToLink(byteField.Value) };
            // Nullable cases use an is pattern on the Nullable value, which matches only when it
            // holds a value and binds the unwrapped byte, so the same ToLink overload as the plain
            // byte case is used. A byte? holding 7 gives ToLink(7) as Value. A byte? holding null
            // never calls the mapper and sets Value to null, so the absence of a value stays
            // visible on the link side.
            case IField<byte?> nullableByteField:
                return new ResoniteLink.Field_Nullable_byte
                {
                    Value = nullableByteField.Value is byte byteValue ? ResoniteLinkTypeMapper.ToLink(byteValue) : null
                };
            // The unsigned widths ushort, uint and ulong follow, each with its nullable twin
            // directly after it. The order between widths does not matter, because an unsigned
            // field of one width never matches another width's pattern.
            case IField<ushort> ushortField:
                return new ResoniteLink.Field_ushort { Value = ResoniteLinkTypeMapper.ToLink(ushortField.Value) };
            case IField<ushort?> nullableUshortField:
                return new ResoniteLink.Field_Nullable_ushort
                {
                    Value = nullableUshortField.Value is ushort ushortValue ? ResoniteLinkTypeMapper.ToLink(ushortValue) : null
                };
            case IField<uint> uintField:
                return new ResoniteLink.Field_uint { Value = ResoniteLinkTypeMapper.ToLink(uintField.Value) };
            case IField<uint?> nullableUintField:
                return new ResoniteLink.Field_Nullable_uint
                {
                    Value = nullableUintField.Value is uint uintValue ? ResoniteLinkTypeMapper.ToLink(uintValue) : null
                };
            // No cast happens before the call, so the ulong reaches ToLink as a ulong. Any
            // narrowing or change of representation would happen inside that overload, not here.
            case IField<ulong> ulongField:
                return new ResoniteLink.Field_ulong { Value = ResoniteLinkTypeMapper.ToLink(ulongField.Value) };
            case IField<ulong?> nullableUlongField:
                return new ResoniteLink.Field_Nullable_ulong
                {
                    Value = nullableUlongField.Value is ulong ulongValue ? ResoniteLinkTypeMapper.ToLink(ulongValue) : null
                };
            // The signed integers sbyte, short, int and long repeat the plain-then-nullable
            // pairing used for the unsigned widths, in the same order of increasing size.
            case IField<sbyte> sbyteField:
                return new ResoniteLink.Field_sbyte { Value = ResoniteLinkTypeMapper.ToLink(sbyteField.Value) };
            case IField<sbyte?> nullableSbyteField:
                return new ResoniteLink.Field_Nullable_sbyte
                {
                    Value = nullableSbyteField.Value is sbyte sbyteValue ? ResoniteLinkTypeMapper.ToLink(sbyteValue) : null
                };
            case IField<short> shortField:
                return new ResoniteLink.Field_short { Value = ResoniteLinkTypeMapper.ToLink(shortField.Value) };
            case IField<short?> nullableShortField:
                return new ResoniteLink.Field_Nullable_short
                {
                    Value = nullableShortField.Value is short shortValue ? ResoniteLinkTypeMapper.ToLink(shortValue) : null
                };
            case IField<int> intField:
                return new ResoniteLink.Field_int { Value = ResoniteLinkTypeMapper.ToLink(intField.Value) };
            // Traced case: an IField<int?> holding 42 skips the IField<int> pattern above because
            // its type argument differs, matches here, binds intValue to 42, and sets Value to
            // ToLink(42). If it held null instead, the result would be a Field_Nullable_int whose
            // Value is null.
            case IField<int?> nullableIntField:
                return new ResoniteLink.Field_Nullable_int
                {
                    Value = nullableIntField.Value is int intValue ? ResoniteLinkTypeMapper.ToLink(intValue) : null
                };
            case IField<long> longField:
                return new ResoniteLink.Field_long { Value = ResoniteLinkTypeMapper.ToLink(longField.Value) };
            case IField<long?> nullableLongField:
                return new ResoniteLink.Field_Nullable_long
                {
                    Value = nullableLongField.Value is long longValue ? ResoniteLinkTypeMapper.ToLink(longValue) : null
                };
            // Floating point types come next. float and double are separate cases and no value is
            // converted between them here, so a float field produces a Field_float rather than a
            // Field_double.
            case IField<float> floatField:
                return new ResoniteLink.Field_float { Value = ResoniteLinkTypeMapper.ToLink(floatField.Value) };
            case IField<float?> nullableFloatField:
                return new ResoniteLink.Field_Nullable_float
                {
                    Value = nullableFloatField.Value is float floatValue ? ResoniteLinkTypeMapper.ToLink(floatValue) : null
                };
            case IField<double> doubleField:
                return new ResoniteLink.Field_double { Value = ResoniteLinkTypeMapper.ToLink(doubleField.Value) };
            case IField<double?> nullableDoubleField:
                return new ResoniteLink.Field_Nullable_double
                {
                    Value = nullableDoubleField.Value is double doubleValue ? ResoniteLinkTypeMapper.ToLink(doubleValue) : null
                };
            // decimal has the same shape as the other scalars. Only its ToLink overload decides
            // how the value is represented on the link side.
            case IField<decimal> decimalField:
                return new ResoniteLink.Field_decimal
                {
                    Value = ResoniteLinkTypeMapper.ToLink(decimalField.Value)
                };
            case IField<decimal?> nullableDecimalField:
                return new ResoniteLink.Field_Nullable_decimal
                {
                    Value = nullableDecimalField.Value is decimal decimalValue ? ResoniteLinkTypeMapper.ToLink(decimalValue) : null
                };
            // bool and char are handled exactly like the numbers, each with a nullable twin whose
            // missing value becomes a null Value instead of a call to the mapper.
            case IField<bool> boolField:
                return new ResoniteLink.Field_bool { Value = ResoniteLinkTypeMapper.ToLink(boolField.Value) };
            case IField<bool?> nullableBoolField:
                return new ResoniteLink.Field_Nullable_bool
                {
                    Value = nullableBoolField.Value is bool boolValue ? ResoniteLinkTypeMapper.ToLink(boolValue) : null
                };
            case IField<char> charField:
                return new ResoniteLink.Field_char { Value = ResoniteLinkTypeMapper.ToLink(charField.Value) };
            case IField<char?> nullableCharField:
                return new ResoniteLink.Field_Nullable_char
                {
                    Value = nullableCharField.Value is char charValue ? ResoniteLinkTypeMapper.ToLink(charValue) : null
                };
            // string and Uri are reference types, so there is no Nullable form to pair with them,
            // and one case each covers every field of that type. The value is handed to ToLink
            // without a null check here, so a null string or null Uri reaches the mapper and that
            // overload decides the outcome.
            case IField<string> stringField:
                return new ResoniteLink.Field_string
                {
                    Value = ResoniteLinkTypeMapper.ToLink(stringField.Value)
                };
            case IField<Uri> uriField:
                return new ResoniteLink.Field_Uri { Value = ResoniteLinkTypeMapper.ToLink(uriField.Value) };
            // DateTime and TimeSpan are structs, so unlike string and Uri they get separate
            // nullable cases. A DateTime? without a value becomes a null Value rather than being
            // passed to ToLink.
            case IField<DateTime> dateTimeField:
                return new ResoniteLink.Field_DateTime
                {
                    Value = ResoniteLinkTypeMapper.ToLink(dateTimeField.Value)
                };
            case IField<DateTime?> nullableDateTimeField:
                return new ResoniteLink.Field_Nullable_DateTime
                {
                    Value = nullableDateTimeField.Value is DateTime dateTimeValue ? ResoniteLinkTypeMapper.ToLink(dateTimeValue) : null
                };
            case IField<TimeSpan> timeSpanField:
                return new ResoniteLink.Field_TimeSpan
                {
                    Value = ResoniteLinkTypeMapper.ToLink(timeSpanField.Value)
                };
            case IField<TimeSpan?> nullableTimeSpanField:
                return new ResoniteLink.Field_Nullable_TimeSpan
                {
                    Value = nullableTimeSpanField.Value is TimeSpan timeSpanValue ? ResoniteLinkTypeMapper.ToLink(timeSpanValue) : null
                };
            // color, colorX and color32 are distinct types, so each gets its own link wrapper and
            // its own ToLink overload. A field of one never matches the case of another.
            case IField<color> colorField:
                return new ResoniteLink.Field_color { Value = ResoniteLinkTypeMapper.ToLink(colorField.Value) };
            case IField<color?> nullableColorField:
                return new ResoniteLink.Field_Nullable_color
                {
                    Value = nullableColorField.Value is color colorValue ? ResoniteLinkTypeMapper.ToLink(colorValue) : null
                };
            case IField<colorX> colorXField:
                return new ResoniteLink.Field_colorX { Value = ResoniteLinkTypeMapper.ToLink(colorXField.Value) };
            case IField<colorX?> nullableColorXField:
                return new ResoniteLink.Field_Nullable_colorX
                {
                    Value = nullableColorXField.Value is colorX colorXValue ? ResoniteLinkTypeMapper.ToLink(colorXValue) : null
                };
            case IField<color32> color32Field:
                return new ResoniteLink.Field_color32
                {
                    Value = ResoniteLinkTypeMapper.ToLink(color32Field.Value)
                };
            case IField<color32?> nullableColor32Field:
                return new ResoniteLink.Field_Nullable_color32
                {
                    Value = nullableColor32Field.Value is color32 color32Value ? ResoniteLinkTypeMapper.ToLink(color32Value) : null
                };
            // Rect and IntRect are treated as unrelated types: an IntRect field is not widened to
            // Rect here, and each keeps its own nullable twin.
            case IField<Rect> rectField:
                return new ResoniteLink.Field_Rect { Value = ResoniteLinkTypeMapper.ToLink(rectField.Value) };
            case IField<Rect?> nullableRectField:
                return new ResoniteLink.Field_Nullable_Rect
                {
                    Value = nullableRectField.Value is Rect rectValue ? ResoniteLinkTypeMapper.ToLink(rectValue) : null
                };
            case IField<IntRect> intRectField:
                return new ResoniteLink.Field_IntRect
                {
                    Value = ResoniteLinkTypeMapper.ToLink(intRectField.Value)
                };
            case IField<IntRect?> nullableIntRectField:
                return new ResoniteLink.Field_Nullable_IntRect
                {
                    Value = nullableIntRectField.Value is IntRect intRectValue ? ResoniteLinkTypeMapper.ToLink(intRectValue) : null
                };
            // BoundingBox is converted whole by a single ToLink call rather than part by part in
            // this method. The nullable form directly after it follows the same null rule as every
            // other struct case.
            case IField<BoundingBox> boundingBoxField:
                return new ResoniteLink.Field_BoundingBox
                {
                    Value = ResoniteLinkTypeMapper.ToLink(boundingBoxField.Value)
                };
            case IField<BoundingBox?> nullableBoundingBoxField:
                return new ResoniteLink.Field_Nullable_BoundingBox
                {
                    Value = nullableBoundingBoxField.Value is BoundingBox boundingBoxValue ? ResoniteLinkTypeMapper.ToLink(boundingBoxValue) : null
                };
            // Two-component vectors start here, in the order float, double, then the integer
            // element types, then bool. The element type is part of the generic argument, so a
            // float2 field and a double2 field go to different cases and different link types.
            case IField<float2> float2Field:
                return new ResoniteLink.Field_float2 { Value = ResoniteLinkTypeMapper.ToLink(float2Field.Value) };
            case IField<float2?> nullableFloat2Field:
                return new ResoniteLink.Field_Nullable_float2
                {
                    Value = nullableFloat2Field.Value is float2 float2Value ? ResoniteLinkTypeMapper.ToLink(float2Value) : null
                };
            case IField<double2> double2Field:
                return new ResoniteLink.Field_double2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(double2Field.Value)
                };
            case IField<double2?> nullableDouble2Field:
                return new ResoniteLink.Field_Nullable_double2
                {
                    Value = nullableDouble2Field.Value is double2 double2Value ? ResoniteLinkTypeMapper.ToLink(double2Value) : null
                };
            // byte2 through long2 cover each integer element width with its nullable twin, in the
            // same order as the scalar integers at the top of the switch.
            case IField<byte2> byte2Field:
                return new ResoniteLink.Field_byte2 { Value = ResoniteLinkTypeMapper.ToLink(byte2Field.Value) };
            case IField<byte2?> nullableByte2Field:
                return new ResoniteLink.Field_Nullable_byte2
                {
                    Value = nullableByte2Field.Value is byte2 byte2Value ? ResoniteLinkTypeMapper.ToLink(byte2Value) : null
                };
            case IField<ushort2> ushort2Field:
                return new ResoniteLink.Field_ushort2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(ushort2Field.Value)
                };
            case IField<ushort2?> nullableUshort2Field:
                return new ResoniteLink.Field_Nullable_ushort2
                {
                    Value = nullableUshort2Field.Value is ushort2 ushort2Value ? ResoniteLinkTypeMapper.ToLink(ushort2Value) : null
                };
            case IField<uint2> uint2Field:
                return new ResoniteLink.Field_uint2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(uint2Field.Value)
                };
            case IField<uint2?> nullableUint2Field:
                return new ResoniteLink.Field_Nullable_uint2
                {
                    Value = nullableUint2Field.Value is uint2 uint2Value ? ResoniteLinkTypeMapper.ToLink(uint2Value) : null
                };
            case IField<ulong2> ulong2Field:
                return new ResoniteLink.Field_ulong2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(ulong2Field.Value)
                };
            case IField<ulong2?> nullableUlong2Field:
                return new ResoniteLink.Field_Nullable_ulong2
                {
                    Value = nullableUlong2Field.Value is ulong2 ulong2Value ? ResoniteLinkTypeMapper.ToLink(ulong2Value) : null
                };
            case IField<sbyte2> sbyte2Field:
                return new ResoniteLink.Field_sbyte2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(sbyte2Field.Value)
                };
            case IField<sbyte2?> nullableSbyte2Field:
                return new ResoniteLink.Field_Nullable_sbyte2
                {
                    Value = nullableSbyte2Field.Value is sbyte2 sbyte2Value ? ResoniteLinkTypeMapper.ToLink(sbyte2Value) : null
                };
            case IField<short2> short2Field:
                return new ResoniteLink.Field_short2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(short2Field.Value)
                };
            case IField<short2?> nullableShort2Field:
                return new ResoniteLink.Field_Nullable_short2
                {
                    Value = nullableShort2Field.Value is short2 short2Value ? ResoniteLinkTypeMapper.ToLink(short2Value) : null
                };
            case IField<int2> int2Field:
                return new ResoniteLink.Field_int2 { Value = ResoniteLinkTypeMapper.ToLink(int2Field.Value) };
            case IField<int2?> nullableInt2Field:
                return new ResoniteLink.Field_Nullable_int2
                {
                    Value = nullableInt2Field.Value is int2 int2Value ? ResoniteLinkTypeMapper.ToLink(int2Value) : null
                };
            case IField<long2> long2Field:
                return new ResoniteLink.Field_long2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(long2Field.Value)
                };
            case IField<long2?> nullableLong2Field:
                return new ResoniteLink.Field_Nullable_long2
                {
                    Value = nullableLong2Field.Value is long2 long2Value ? ResoniteLinkTypeMapper.ToLink(long2Value) : null
                };
            // bool2 ends the two-component family. The three- and four-component families below
            // repeat this element order, which keeps a gap in one family easy to spot against the
            // others.
            case IField<bool2> bool2Field:
                return new ResoniteLink.Field_bool2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(bool2Field.Value)
                };
            case IField<bool2?> nullableBool2Field:
                return new ResoniteLink.Field_Nullable_bool2
                {
                    Value = nullableBool2Field.Value is bool2 bool2Value ? ResoniteLinkTypeMapper.ToLink(bool2Value) : null
                };
            // Three-component vectors use the same element order. A float3 field does not match a
            // float2 or float4 case, since the component count is part of the type.
            case IField<float3> float3Field:
                return new ResoniteLink.Field_float3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(float3Field.Value)
                };
            case IField<float3?> nullableFloat3Field:
                return new ResoniteLink.Field_Nullable_float3
                {
                    Value = nullableFloat3Field.Value is float3 float3Value ? ResoniteLinkTypeMapper.ToLink(float3Value) : null
                };
            case IField<double3> double3Field:
                return new ResoniteLink.Field_double3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(double3Field.Value)
                };
            case IField<double3?> nullableDouble3Field:
                return new ResoniteLink.Field_Nullable_double3
                {
                    Value = nullableDouble3Field.Value is double3 double3Value ? ResoniteLinkTypeMapper.ToLink(double3Value) : null
                };
            case IField<byte3> byte3Field:
                return new ResoniteLink.Field_byte3 { Value = ResoniteLinkTypeMapper.ToLink(byte3Field.Value) };
            case IField<byte3?> nullableByte3Field:
                return new ResoniteLink.Field_Nullable_byte3
                {
                    Value = nullableByte3Field.Value is byte3 byte3Value ? ResoniteLinkTypeMapper.ToLink(byte3Value) : null
                };
            case IField<ushort3> ushort3Field:
                return new ResoniteLink.Field_ushort3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(ushort3Field.Value)
                };
            case IField<ushort3?> nullableUshort3Field:
                return new ResoniteLink.Field_Nullable_ushort3
                {
                    Value = nullableUshort3Field.Value is ushort3 ushort3Value ? ResoniteLinkTypeMapper.ToLink(ushort3Value) : null
                };
            case IField<uint3> uint3Field:
                return new ResoniteLink.Field_uint3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(uint3Field.Value)
                };
            case IField<uint3?> nullableUint3Field:
                return new ResoniteLink.Field_Nullable_uint3
                {
                    Value = nullableUint3Field.Value is uint3 uint3Value ? ResoniteLinkTypeMapper.ToLink(uint3Value) : null
                };
            case IField<ulong3> ulong3Field:
                return new ResoniteLink.Field_ulong3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(ulong3Field.Value)
                };
            case IField<ulong3?> nullableUlong3Field:
                return new ResoniteLink.Field_Nullable_ulong3
                {
                    Value = nullableUlong3Field.Value is ulong3 ulong3Value ? ResoniteLinkTypeMapper.ToLink(ulong3Value) : null
                };
            case IField<sbyte3> sbyte3Field:
                return new ResoniteLink.Field_sbyte3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(sbyte3Field.Value)
                };
            case IField<sbyte3?> nullableSbyte3Field:
                return new ResoniteLink.Field_Nullable_sbyte3
                {
                    Value = nullableSbyte3Field.Value is sbyte3 sbyte3Value ? ResoniteLinkTypeMapper.ToLink(sbyte3Value) : null
                };
            case IField<short3> short3Field:
                return new ResoniteLink.Field_short3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(short3Field.Value)
                };
            case IField<short3?> nullableShort3Field:
                return new ResoniteLink.Field_Nullable_short3
                {
                    Value = nullableShort3Field.Value is short3 short3Value ? ResoniteLinkTypeMapper.ToLink(short3Value) : null
                };
            case IField<int3> int3Field:
                return new ResoniteLink.Field_int3 { Value = ResoniteLinkTypeMapper.ToLink(int3Field.Value) };
            // An IField<int3?> holding a value binds it as an int3 and calls the int3 overload of
            // ToLink. Holding null, it yields a Field_Nullable_int3 whose Value is null.
            case IField<int3?> nullableInt3Field:
                return new ResoniteLink.Field_Nullable_int3
                {
                    Value = nullableInt3Field.Value is int3 int3Value ? ResoniteLinkTypeMapper.ToLink(int3Value) : null
                };
            case IField<long3> long3Field:
                return new ResoniteLink.Field_long3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(long3Field.Value)
                };
            case IField<long3?> nullableLong3Field:
                return new ResoniteLink.Field_Nullable_long3
                {
                    Value = nullableLong3Field.Value is long3 long3Value ? ResoniteLinkTypeMapper.ToLink(long3Value) : null
                };
            case IField<bool3> bool3Field:
                return new ResoniteLink.Field_bool3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(bool3Field.Value)
                };
            case IField<bool3?> nullableBool3Field:
                return new ResoniteLink.Field_Nullable_bool3
                {
                    Value = nullableBool3Field.Value is bool3 bool3Value ? ResoniteLinkTypeMapper.ToLink(bool3Value) : null
                };
            // Four-component vectors follow in the same element order. float4 is matched only as a
            // vector here; quaternion fields have their own types and cases further down.
            case IField<float4> float4Field:
                return new ResoniteLink.Field_float4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(float4Field.Value)
                };
            case IField<float4?> nullableFloat4Field:
                return new ResoniteLink.Field_Nullable_float4
                {
                    Value = nullableFloat4Field.Value is float4 float4Value ? ResoniteLinkTypeMapper.ToLink(float4Value) : null
                };
            case IField<double4> double4Field:
                return new ResoniteLink.Field_double4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(double4Field.Value)
                };
            case IField<double4?> nullableDouble4Field:
                return new ResoniteLink.Field_Nullable_double4
                {
                    Value = nullableDouble4Field.Value is double4 double4Value ? ResoniteLinkTypeMapper.ToLink(double4Value) : null
                };
            case IField<byte4> byte4Field:
                return new ResoniteLink.Field_byte4 { Value = ResoniteLinkTypeMapper.ToLink(byte4Field.Value) };
            case IField<byte4?> nullableByte4Field:
                return new ResoniteLink.Field_Nullable_byte4
                {
                    Value = nullableByte4Field.Value is byte4 byte4Value ? ResoniteLinkTypeMapper.ToLink(byte4Value) : null
                };
            case IField<ushort4> ushort4Field:
                return new ResoniteLink.Field_ushort4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(ushort4Field.Value)
                };
            case IField<ushort4?> nullableUshort4Field:
                return new ResoniteLink.Field_Nullable_ushort4
                {
                    Value = nullableUshort4Field.Value is ushort4 ushort4Value ? ResoniteLinkTypeMapper.ToLink(ushort4Value) : null
                };
            case IField<uint4> uint4Field:
                return new ResoniteLink.Field_uint4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(uint4Field.Value)
                };
            case IField<uint4?> nullableUint4Field:
                return new ResoniteLink.Field_Nullable_uint4
                {
                    Value = nullableUint4Field.Value is uint4 uint4Value ? ResoniteLinkTypeMapper.ToLink(uint4Value) : null
                };
            case IField<ulong4> ulong4Field:
                return new ResoniteLink.Field_ulong4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(ulong4Field.Value)
                };
            case IField<ulong4?> nullableUlong4Field:
                return new ResoniteLink.Field_Nullable_ulong4
                {
                    Value = nullableUlong4Field.Value is ulong4 ulong4Value ? ResoniteLinkTypeMapper.ToLink(ulong4Value) : null
                };
            case IField<sbyte4> sbyte4Field:
                return new ResoniteLink.Field_sbyte4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(sbyte4Field.Value)
                };
            case IField<sbyte4?> nullableSbyte4Field:
                return new ResoniteLink.Field_Nullable_sbyte4
                {
                    Value = nullableSbyte4Field.Value is sbyte4 sbyte4Value ? ResoniteLinkTypeMapper.ToLink(sbyte4Value) : null
                };
            case IField<short4> short4Field:
                return new ResoniteLink.Field_short4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(short4Field.Value)
                };
            case IField<short4?> nullableShort4Field:
                return new ResoniteLink.Field_Nullable_short4
                {
                    Value = nullableShort4Field.Value is short4 short4Value ? ResoniteLinkTypeMapper.ToLink(short4Value) : null
                };
            case IField<int4> int4Field:
                return new ResoniteLink.Field_int4 { Value = ResoniteLinkTypeMapper.ToLink(int4Field.Value) };
            case IField<int4?> nullableInt4Field:
                return new ResoniteLink.Field_Nullable_int4
                {
                    Value = nullableInt4Field.Value is int4 int4Value ? ResoniteLinkTypeMapper.ToLink(int4Value) : null
                };
            case IField<long4> long4Field:
                return new ResoniteLink.Field_long4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(long4Field.Value)
                };
            case IField<long4?> nullableLong4Field:
                return new ResoniteLink.Field_Nullable_long4
                {
                    Value = nullableLong4Field.Value is long4 long4Value ? ResoniteLinkTypeMapper.ToLink(long4Value) : null
                };
            // bool4 and its nullable twin close the vector families. Each of the three families
            // has sixteen cases: eight element types, each plain and nullable.
            case IField<bool4> bool4Field:
                return new ResoniteLink.Field_bool4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(bool4Field.Value)
                };
            case IField<bool4?> nullableBool4Field:
                return new ResoniteLink.Field_Nullable_bool4
                {
                    Value = nullableBool4Field.Value is bool4 bool4Value ? ResoniteLinkTypeMapper.ToLink(bool4Value) : null
                };
            // Quaternions come in float and double precision, floatQ and doubleQ, each with a
            // nullable case. They are matched as their own types and not as four-component
            // vectors.
            case IField<floatQ> floatQField:
                return new ResoniteLink.Field_floatQ
                {
                    Value = ResoniteLinkTypeMapper.ToLink(floatQField.Value)
                };
            case IField<floatQ?> nullableFloatQField:
                return new ResoniteLink.Field_Nullable_floatQ
                {
                    Value = nullableFloatQField.Value is floatQ floatQValue ? ResoniteLinkTypeMapper.ToLink(floatQValue) : null
                };
            case IField<doubleQ> doubleQField:
                return new ResoniteLink.Field_doubleQ
                {
                    Value = ResoniteLinkTypeMapper.ToLink(doubleQField.Value)
                };
            case IField<doubleQ?> nullableDoubleQField:
                return new ResoniteLink.Field_Nullable_doubleQ
                {
                    Value = nullableDoubleQField.Value is doubleQ doubleQValue ? ResoniteLinkTypeMapper.ToLink(doubleQValue) : null
                };
            // Square matrices follow in 2x2, 3x3 and 4x4 sizes, each in float and double precision
            // with a nullable twin. Every matrix is passed whole to one ToLink call.
            case IField<float2x2> float2x2Field:
                return new ResoniteLink.Field_float2x2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(float2x2Field.Value)
                };
            case IField<float2x2?> nullableFloat2x2Field:
                return new ResoniteLink.Field_Nullable_float2x2
                {
                    Value = nullableFloat2x2Field.Value is float2x2 float2x2Value ? ResoniteLinkTypeMapper.ToLink(float2x2Value) : null
                };
            case IField<double2x2> double2x2Field:
                return new ResoniteLink.Field_double2x2
                {
                    Value = ResoniteLinkTypeMapper.ToLink(double2x2Field.Value)
                };
            case IField<double2x2?> nullableDouble2x2Field:
                return new ResoniteLink.Field_Nullable_double2x2
                {
                    Value = nullableDouble2x2Field.Value is double2x2 double2x2Value ? ResoniteLinkTypeMapper.ToLink(double2x2Value) : null
                };
            case IField<float3x3> float3x3Field:
                return new ResoniteLink.Field_float3x3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(float3x3Field.Value)
                };
            case IField<float3x3?> nullableFloat3x3Field:
                return new ResoniteLink.Field_Nullable_float3x3
                {
                    Value = nullableFloat3x3Field.Value is float3x3 float3x3Value ? ResoniteLinkTypeMapper.ToLink(float3x3Value) : null
                };
            case IField<double3x3> double3x3Field:
                return new ResoniteLink.Field_double3x3
                {
                    Value = ResoniteLinkTypeMapper.ToLink(double3x3Field.Value)
                };
            case IField<double3x3?> nullableDouble3x3Field:
                return new ResoniteLink.Field_Nullable_double3x3
                {
                    Value = nullableDouble3x3Field.Value is double3x3 double3x3Value ? ResoniteLinkTypeMapper.ToLink(double3x3Value) : null
                };
            // The 4x4 pair is the last group. A field type that has matched no case by the end of
            // it leaves the switch without returning.
            case IField<float4x4> float4x4Field:
                return new ResoniteLink.Field_float4x4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(float4x4Field.Value)
                };
            case IField<float4x4?> nullableFloat4x4Field:
                return new ResoniteLink.Field_Nullable_float4x4
                {
                    Value = nullableFloat4x4Field.Value is float4x4 float4x4Value ? ResoniteLinkTypeMapper.ToLink(float4x4Value) : null
                };
            case IField<double4x4> double4x4Field:
                return new ResoniteLink.Field_double4x4
                {
                    Value = ResoniteLinkTypeMapper.ToLink(double4x4Field.Value)
                };
            // The final nullable case behaves like all the others: a double4x4? with no value
            // still returns a wrapper with a null Value. A nullable field of a listed type
            // therefore never reaches the enum or spherical-harmonics attempts.
            case IField<double4x4?> nullableDouble4x4Field:
                return new ResoniteLink.Field_Nullable_double4x4
                {
                    Value = nullableDouble4x4Field.Value is double4x4 double4x4Value ? ResoniteLinkTypeMapper.ToLink(double4x4Value) : null
                };
        }

        // Reached only when no case above returned. TryConvertEnumField runs first, and
        // TryConvertSphericalHarmonicsField runs only if that returns null, because ?? evaluates
        // its right side only when the left side is null. A field both could handle goes to the
        // enum converter. If both give null, ConvertField returns null, so callers must cope with
        // a missing result.
        return TryConvertEnumField(field) ?? TryConvertSphericalHarmonicsField(field);
    }
}
