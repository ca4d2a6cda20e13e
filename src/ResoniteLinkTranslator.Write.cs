/*
 * Copies a value carried by a ResoniteLink field message into a live engine field, converting it
 * to the engine's own type on the way. WriteField chooses a branch from the engine field's runtime
 * type. It then casts the incoming message to the ResoniteLink field class paired with that type
 * and assigns the result of ResoniteLinkTypeMapper.ToEngine to the field's Value. Type-valued
 * fields go to WriteTypeField before anything else. Fields the fixed list does not name are
 * offered to TryWriteEnumField and then TryWriteSphericalHarmonicsField, and anything still left
 * raises NotSupportedException.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using Elements.Quantity;
using System.Security.AccessControl;
using SkyFrost.Base;

namespace FenrefenEngine
{
	public partial class ResoniteLinkTranslator
	{
		/// <summary>
		/// Writes linkField's value into field, and only the engine field's type decides how
		/// linkField is read; linkField is never inspected to pick a branch. The method returns
		/// nothing and gives no success flag: it assigns one Value, hands the write to a helper, or
		/// throws. Because field is matched before linkField is cast, a mismatch between the two
		/// shows up as an InvalidCastException from the cast inside the chosen branch, not as the
		/// NotSupportedException at the end. A caller that wants to reject bad input must be ready
		/// for both exception types.
		/// </summary>
		private void WriteField(ResoniteLink.Field linkField, IField field)
		{
			// SyncType is tested before the IField<T> chain because it is written through its own
			// routine with its own message class, Field_Type, rather than through
			// ResoniteLinkTypeMapper.ToEngine. A type pattern is false for null, so a null field
			// fails this test and every IField<T> test below it and ends up in the final else
			// branch.
			if(field is SyncType)
			{
				// The cast of field cannot fail, since the pattern above just proved it is a
				// SyncType. The cast of linkField is not checked: if the caller paired a type
				// field with some other ResoniteLink field class, InvalidCastException is thrown
				// here before WriteTypeField runs. How the value is applied to the SyncType is
				// left entirely to WriteTypeField.
				WriteTypeField((ResoniteLink.Field_Type)linkField, (SyncType)field);
				// Returning here keeps a SyncType out of the if/else chain below. Without it,
				// control would fall into the chain and, if no IField<T> test matched, run on to
				// the enum and spherical-harmonics helpers and possibly to the
				// NotSupportedException, after the value had already been written.
				return;
			}

			// Every branch follows one pattern: test the engine field for IField<T>, cast
			// linkField to the ResoniteLink class named after T, convert with
			// ResoniteLinkTypeMapper.ToEngine and assign. The first match wins. Each T has a plain
			// and a nullable branch, except string and Uri, which have one. Nullable branches use
			// ?. so a null incoming Value short-circuits: neither Map nor ToEngine runs and the
			// engine field is set to null. For example, an IField<int?> given a Field_Nullable_int
			// whose Value is null ends with Value == null. The same field given a Field_int throws
			// at the cast instead.
			if(field is IField<byte> byteType) byteType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_byte)linkField).Value);
			else if(field is IField<byte?> byteNullableType) byteNullableType.Value = ((ResoniteLink.Field_Nullable_byte)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<ushort> ushortType) ushortType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_ushort)linkField).Value);
			else if(field is IField<ushort?> ushortNullableType) ushortNullableType.Value = ((ResoniteLink.Field_Nullable_ushort)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<uint> uintType) uintType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_uint)linkField).Value);
			else if(field is IField<uint?> uintNullableType) uintNullableType.Value = ((ResoniteLink.Field_Nullable_uint)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<ulong> ulongType) ulongType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_ulong)linkField).Value);
			else if(field is IField<ulong?> ulongNullableType) ulongNullableType.Value = ((ResoniteLink.Field_Nullable_ulong)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<sbyte> sbyteType) sbyteType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_sbyte)linkField).Value);
			else if(field is IField<sbyte?> sbyteNullableType) sbyteNullableType.Value = ((ResoniteLink.Field_Nullable_sbyte)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<short> shortType) shortType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_short)linkField).Value);
			else if(field is IField<short?> shortNullableType) shortNullableType.Value = ((ResoniteLink.Field_Nullable_short)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<int> intType) intType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_int)linkField).Value);
			else if(field is IField<int?> intNullableType) intNullableType.Value = ((ResoniteLink.Field_Nullable_int)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<long> longType) longType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_long)linkField).Value);
			else if(field is IField<long?> longNullableType) longNullableType.Value = ((ResoniteLink.Field_Nullable_long)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<float> floatType) floatType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_float)linkField).Value);
			else if(field is IField<float?> floatNullableType) floatNullableType.Value = ((ResoniteLink.Field_Nullable_float)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<double> doubleType) doubleType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_double)linkField).Value);
			else if(field is IField<double?> doubleNullableType) doubleNullableType.Value = ((ResoniteLink.Field_Nullable_double)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<decimal> decimalType) decimalType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_decimal)linkField).Value);
			else if(field is IField<decimal?> decimalNullableType) decimalNullableType.Value = ((ResoniteLink.Field_Nullable_decimal)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<bool> boolType) boolType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_bool)linkField).Value);
			else if(field is IField<bool?> boolNullableType) boolNullableType.Value = ((ResoniteLink.Field_Nullable_bool)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<char> charType) charType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_char)linkField).Value);
			else if(field is IField<char?> charNullableType) charNullableType.Value = ((ResoniteLink.Field_Nullable_char)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<string> stringType) stringType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_string)linkField).Value);
			else if(field is IField<Uri> uriType) uriType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_Uri)linkField).Value);
			else if(field is IField<DateTime> datetimeType) datetimeType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_DateTime)linkField).Value);
			else if(field is IField<DateTime?> datetimeNullableType) datetimeNullableType.Value = ((ResoniteLink.Field_Nullable_DateTime)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<TimeSpan> timespanType) timespanType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_TimeSpan)linkField).Value);
			else if(field is IField<TimeSpan?> timespanNullableType) timespanNullableType.Value = ((ResoniteLink.Field_Nullable_TimeSpan)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<color> colorType) colorType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_color)linkField).Value);
			else if(field is IField<color?> colorNullableType) colorNullableType.Value = ((ResoniteLink.Field_Nullable_color)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<colorX> colorXType) colorXType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_colorX)linkField).Value);
			else if(field is IField<colorX?> colorXNullableType) colorXNullableType.Value = ((ResoniteLink.Field_Nullable_colorX)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<color32> color32Type) color32Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_color32)linkField).Value);
			else if(field is IField<color32?> color32NullableType) color32NullableType.Value = ((ResoniteLink.Field_Nullable_color32)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<Rect> rectType) rectType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_Rect)linkField).Value);
			else if(field is IField<Rect?> rectNullableType) rectNullableType.Value = ((ResoniteLink.Field_Nullable_Rect)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<IntRect> intRectType) intRectType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_IntRect)linkField).Value);
			else if(field is IField<IntRect?> intRectNullableType) intRectNullableType.Value = ((ResoniteLink.Field_Nullable_IntRect)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<BoundingBox> boundingBoxType) boundingBoxType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_BoundingBox)linkField).Value);
			else if(field is IField<BoundingBox?> boundingBoxNullableType) boundingBoxNullableType.Value = ((ResoniteLink.Field_Nullable_BoundingBox)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<float2> float2Type) float2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_float2)linkField).Value);
			else if(field is IField<float2?> float2NullableType) float2NullableType.Value = ((ResoniteLink.Field_Nullable_float2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<double2> double2Type) double2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_double2)linkField).Value);
			else if(field is IField<double2?> double2NullableType) double2NullableType.Value = ((ResoniteLink.Field_Nullable_double2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<byte2> byte2Type) byte2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_byte2)linkField).Value);
			else if(field is IField<byte2?> byte2NullableType) byte2NullableType.Value = ((ResoniteLink.Field_Nullable_byte2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<ushort2> ushort2Type) ushort2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_ushort2)linkField).Value);
			else if(field is IField<ushort2?> ushort2NullableType) ushort2NullableType.Value = ((ResoniteLink.Field_Nullable_ushort2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<uint2> uint2Type) uint2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_uint2)linkField).Value);
			else if(field is IField<uint2?> uint2NullableType) uint2NullableType.Value = ((ResoniteLink.Field_Nullable_uint2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<ulong2> ulong2Type) ulong2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_ulong2)linkField).Value);
			else if(field is IField<ulong2?> ulong2NullableType) ulong2NullableType.Value = ((ResoniteLink.Field_Nullable_ulong2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<sbyte2> sbyte2Type) sbyte2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_sbyte2)linkField).Value);
			else if(field is IField<sbyte2?> sbyte2NullableType) sbyte2NullableType.Value = ((ResoniteLink.Field_Nullable_sbyte2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<short2> short2Type) short2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_short2)linkField).Value);
			else if(field is IField<short2?> short2NullableType) short2NullableType.Value = ((ResoniteLink.Field_Nullable_short2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<int2> int2Type) int2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_int2)linkField).Value);
			else if(field is IField<int2?> int2NullableType) int2NullableType.Value = ((ResoniteLink.Field_Nullable_int2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<long2> long2Type) long2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_long2)linkField).Value);
			else if(field is IField<long2?> long2NullableType) long2NullableType.Value = ((ResoniteLink.Field_Nullable_long2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<bool2> bool2Type) bool2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_bool2)linkField).Value);
			else if(field is IField<bool2?> bool2NullableType) bool2NullableType.Value = ((ResoniteLink.Field_Nullable_bool2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<float3> float3Type) float3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_float3)linkField).Value);
			else if(field is IField<float3?> float3NullableType) float3NullableType.Value = ((ResoniteLink.Field_Nullable_float3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<double3> double3Type) double3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_double3)linkField).Value);
			else if(field is IField<double3?> double3NullableType) double3NullableType.Value = ((ResoniteLink.Field_Nullable_double3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<byte3> byte3Type) byte3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_byte3)linkField).Value);
			else if(field is IField<byte3?> byte3NullableType) byte3NullableType.Value = ((ResoniteLink.Field_Nullable_byte3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<ushort3> ushort3Type) ushort3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_ushort3)linkField).Value);
			else if(field is IField<ushort3?> ushort3NullableType) ushort3NullableType.Value = ((ResoniteLink.Field_Nullable_ushort3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<uint3> uint3Type) uint3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_uint3)linkField).Value);
			else if(field is IField<uint3?> uint3NullableType) uint3NullableType.Value = ((ResoniteLink.Field_Nullable_uint3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<ulong3> ulong3Type) ulong3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_ulong3)linkField).Value);
			else if(field is IField<ulong3?> ulong3NullableType) ulong3NullableType.Value = ((ResoniteLink.Field_Nullable_ulong3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<sbyte3> sbyte3Type) sbyte3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_sbyte3)linkField).Value);
			else if(field is IField<sbyte3?> sbyte3NullableType) sbyte3NullableType.Value = ((ResoniteLink.Field_Nullable_sbyte3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<short3> short3Type) short3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_short3)linkField).Value);
			else if(field is IField<short3?> short3NullableType) short3NullableType.Value = ((ResoniteLink.Field_Nullable_short3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<int3> int3Type) int3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_int3)linkField).Value);
			else if(field is IField<int3?> int3NullableType) int3NullableType.Value = ((ResoniteLink.Field_Nullable_int3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<long3> long3Type) long3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_long3)linkField).Value);
			else if(field is IField<long3?> long3NullableType) long3NullableType.Value = ((ResoniteLink.Field_Nullable_long3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<bool3> bool3Type) bool3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_bool3)linkField).Value);
			else if(field is IField<bool3?> bool3NullableType) bool3NullableType.Value = ((ResoniteLink.Field_Nullable_bool3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<float4> float4Type) float4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_float4)linkField).Value);
			else if(field is IField<float4?> float4NullableType) float4NullableType.Value = ((ResoniteLink.Field_Nullable_float4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<double4> double4Type) double4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_double4)linkField).Value);
			else if(field is IField<double4?> double4NullableType) double4NullableType.Value = ((ResoniteLink.Field_Nullable_double4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<byte4> byte4Type) byte4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_byte4)linkField).Value);
			else if(field is IField<byte4?> byte4NullableType) byte4NullableType.Value = ((ResoniteLink.Field_Nullable_byte4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<ushort4> ushort4Type) ushort4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_ushort4)linkField).Value);
			else if(field is IField<ushort4?> ushort4NullableType) ushort4NullableType.Value = ((ResoniteLink.Field_Nullable_ushort4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<uint4> uint4Type) uint4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_uint4)linkField).Value);
			else if(field is IField<uint4?> uint4NullableType) uint4NullableType.Value = ((ResoniteLink.Field_Nullable_uint4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<ulong4> ulong4Type) ulong4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_ulong4)linkField).Value);
			else if(field is IField<ulong4?> ulong4NullableType) ulong4NullableType.Value = ((ResoniteLink.Field_Nullable_ulong4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<sbyte4> sbyte4Type) sbyte4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_sbyte4)linkField).Value);
			else if(field is IField<sbyte4?> sbyte4NullableType) sbyte4NullableType.Value = ((ResoniteLink.Field_Nullable_sbyte4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<short4> short4Type) short4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_short4)linkField).Value);
			else if(field is IField<short4?> short4NullableType) short4NullableType.Value = ((ResoniteLink.Field_Nullable_short4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<int4> int4Type) int4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_int4)linkField).Value);
			else if(field is IField<int4?> int4NullableType) int4NullableType.Value = ((ResoniteLink.Field_Nullable_int4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<long4> long4Type) long4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_long4)linkField).Value);
			else if(field is IField<long4?> long4NullableType) long4NullableType.Value = ((ResoniteLink.Field_Nullable_long4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<bool4> bool4Type) bool4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_bool4)linkField).Value);
			else if(field is IField<bool4?> bool4NullableType) bool4NullableType.Value = ((ResoniteLink.Field_Nullable_bool4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<floatQ> floatQType) floatQType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_floatQ)linkField).Value);
			else if(field is IField<floatQ?> floatQNullableType) floatQNullableType.Value = ((ResoniteLink.Field_Nullable_floatQ)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<doubleQ> doubleQType) doubleQType.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_doubleQ)linkField).Value);
			else if(field is IField<doubleQ?> doubleQNullableType) doubleQNullableType.Value = ((ResoniteLink.Field_Nullable_doubleQ)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<float2x2> float2x2Type) float2x2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_float2x2)linkField).Value);
			else if(field is IField<float2x2?> float2x2NullableType) float2x2NullableType.Value = ((ResoniteLink.Field_Nullable_float2x2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<double2x2> double2x2Type) double2x2Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_double2x2)linkField).Value);
			else if(field is IField<double2x2?> double2x2NullableType) double2x2NullableType.Value = ((ResoniteLink.Field_Nullable_double2x2)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<float3x3> float3x3Type) float3x3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_float3x3)linkField).Value);
			else if(field is IField<float3x3?> float3x3NullableType) float3x3NullableType.Value = ((ResoniteLink.Field_Nullable_float3x3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<double3x3> double3x3Type) double3x3Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_double3x3)linkField).Value);
			else if(field is IField<double3x3?> double3x3NullableType) double3x3NullableType.Value = ((ResoniteLink.Field_Nullable_double3x3)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<float4x4> float4x4Type) float4x4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_float4x4)linkField).Value);
			else if(field is IField<float4x4?> float4x4NullableType) float4x4NullableType.Value = ((ResoniteLink.Field_Nullable_float4x4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else if(field is IField<double4x4> double4x4Type) double4x4Type.Value = ResoniteLinkTypeMapper.ToEngine(((ResoniteLink.Field_double4x4)linkField).Value);
			else if(field is IField<double4x4?> double4x4NullableType) double4x4NullableType.Value = ((ResoniteLink.Field_Nullable_double4x4)linkField).Value?.Map(ResoniteLinkTypeMapper.ToEngine);
			else
			{
				// Fields whose value type matches none of the fixed IField<T> branches are first
				// offered to TryWriteEnumField. Its bool result drives control flow: true means it
				// performed the write and the method stops, and false lets the search go on to the
				// next helper. The helper gets the original, uncast linkField and field, so
				// nothing learned by the failed patterns above is passed along. If a field could
				// satisfy both helpers, the enum path takes it because it is tried first.
				if (TryWriteEnumField(linkField, field))
					return;

				// Reached only when TryWriteEnumField returned false. It follows the same
				// contract: true means the spherical-harmonics helper wrote the value and the
				// method returns, and false drops through to the exception. Like the enum helper,
				// it receives linkField and field exactly as the caller passed them, with no cast
				// applied.
				if (TryWriteSphericalHarmonicsField(linkField, field))
					return;

				// Reaching this line means field was not a SyncType, matched none of the IField<T>
				// branches, and neither helper accepted it. The message includes field.ValueType,
				// the engine-side type that found no branch. A new supported type therefore needs
				// its own branch, plus a nullable partner where T is a value type, or a helper
				// that returns true for it. A null field that neither helper accepts also reaches
				// this line, and reading ValueType on it throws NullReferenceException rather than
				// NotSupportedException.
				throw new NotSupportedException($"Field type not supported: {field.ValueType}");
			}
		}
	}
}
