/*
 * Copies the contents of a ResoniteLink array message into an engine sync array, picking the
 * conversion from the engine array's element type. WriteArray matches the runtime type of the
 * ISyncArray against a fixed list of SyncArray<T> constructions. It casts the incoming link array
 * to the Array_ type paired with that element type, converts each value through
 * ResoniteLinkTypeMapper.ToEngine and passes the resulting sequence to SetFrom. The engine array
 * decides which branch runs, so the link array must already be the matching kind. Element types
 * outside the list raise NotSupportedException.
 */
using System;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

public partial class ResoniteLinkTranslator
{
	/// <summary>
	/// Fills array from linkArray. Both arguments must be non-null. linkArray is cast and
	/// dereferenced directly, so a null one fails on the Values access. A null array matches no
	/// type pattern and falls to the default case, where calling GetType on it throws
	/// NullReferenceException. The only null that is tolerated is a null Values collection inside
	/// linkArray.
	/// </summary>
	private void WriteArray(ResoniteLink.SyncArray linkArray, ISyncArray array)
	{
		// Type patterns test the runtime type of array. A class has a single base chain, so an
		// object matches at most one SyncArray<T> construction, and reordering the cases does not
		// change which one runs. A class derived from SyncArray<T> still matches its base's case.
		switch (array)
		{
			// Every case follows the same three steps. For a SyncArray<byte>, linkArray is cast to
			// Array_byte, which throws InvalidCastException if the sender supplied a different
			// array kind. Values is then mapped element by element with the ToEngine overload for
			// its element type. When Values is null, the ?? substitutes Array.Empty<byte>(), so
			// SetFrom receives zero elements. Select is lazy, so the conversions run while SetFrom
			// enumerates the sequence.
			case SyncArray<byte> arr:
				arr.SetFrom((((ResoniteLink.Array_byte)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<byte>()));
				break;
			case SyncArray<ushort> arr:
				arr.SetFrom((((ResoniteLink.Array_ushort)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<ushort>()));
				break;
			case SyncArray<uint> arr:
				arr.SetFrom((((ResoniteLink.Array_uint)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<uint>()));
				break;
			case SyncArray<ulong> arr:
				arr.SetFrom((((ResoniteLink.Array_ulong)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<ulong>()));
				break;
			case SyncArray<sbyte> arr:
				arr.SetFrom((((ResoniteLink.Array_sbyte)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<sbyte>()));
				break;
			case SyncArray<short> arr:
				arr.SetFrom((((ResoniteLink.Array_short)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<short>()));
				break;
			// Worked case: if Values holds 3, -1 and 7, SetFrom enumerates three ints, each one
			// passed through ToEngine first. If Values is null, SetFrom enumerates none.
			case SyncArray<int> arr:
				arr.SetFrom((((ResoniteLink.Array_int)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<int>()));
				break;
			case SyncArray<long> arr:
				arr.SetFrom((((ResoniteLink.Array_long)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<long>()));
				break;
			case SyncArray<float> arr:
				arr.SetFrom((((ResoniteLink.Array_float)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<float>()));
				break;
			case SyncArray<double> arr:
				arr.SetFrom((((ResoniteLink.Array_double)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<double>()));
				break;
			case SyncArray<decimal> arr:
				arr.SetFrom((((ResoniteLink.Array_decimal)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<decimal>()));
				break;
			case SyncArray<bool> arr:
				arr.SetFrom((((ResoniteLink.Array_bool)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<bool>()));
				break;
			case SyncArray<char> arr:
				arr.SetFrom((((ResoniteLink.Array_char)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<char>()));
				break;
			// Reference element types take the same path. Only the Values collection itself is
			// null-checked, so any null entries inside it are handed to ToEngine as they are.
			case SyncArray<string> arr:
				arr.SetFrom((((ResoniteLink.Array_string)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<string>()));
				break;
			case SyncArray<Uri> arr:
				arr.SetFrom((((ResoniteLink.Array_Uri)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<Uri>()));
				break;
			// DateTime and TimeSpan each go through their own ToEngine overload. Any conversion of
			// these values happens entirely in ResoniteLinkTypeMapper, not in this method.
			case SyncArray<DateTime> arr:
				arr.SetFrom((((ResoniteLink.Array_DateTime)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<DateTime>()));
				break;
			case SyncArray<TimeSpan> arr:
				arr.SetFrom((((ResoniteLink.Array_TimeSpan)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<TimeSpan>()));
				break;
			// color, colorX and color32 are three separate cases, each paired with its own link
			// array type. A colorX engine array therefore needs an Array_colorX message; an
			// Array_color sent for it fails the cast.
			case SyncArray<color> arr:
				arr.SetFrom((((ResoniteLink.Array_color)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<color>()));
				break;
			case SyncArray<colorX> arr:
				arr.SetFrom((((ResoniteLink.Array_colorX)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<colorX>()));
				break;
			case SyncArray<color32> arr:
				arr.SetFrom((((ResoniteLink.Array_color32)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<color32>()));
				break;
			// Rect, IntRect and BoundingBox are composite values. Each is converted as a whole
			// element by ToEngine, and none of their fields are touched here.
			case SyncArray<Rect> arr:
				arr.SetFrom((((ResoniteLink.Array_Rect)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<Rect>()));
				break;
			case SyncArray<IntRect> arr:
				arr.SetFrom((((ResoniteLink.Array_IntRect)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<IntRect>()));
				break;
			case SyncArray<BoundingBox> arr:
				arr.SetFrom((((ResoniteLink.Array_BoundingBox)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<BoundingBox>()));
				break;
			// The vector cases are grouped by component count: 2, then 3, then 4. Within each
			// count they run from float and double through the unsigned and signed integer types
			// to bool. Each engine type pairs with the Array_ type carrying the same suffix.
			case SyncArray<float2> arr:
				arr.SetFrom((((ResoniteLink.Array_float2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<float2>()));
				break;
			case SyncArray<double2> arr:
				arr.SetFrom((((ResoniteLink.Array_double2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<double2>()));
				break;
			case SyncArray<byte2> arr:
				arr.SetFrom((((ResoniteLink.Array_byte2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<byte2>()));
				break;
			case SyncArray<ushort2> arr:
				arr.SetFrom((((ResoniteLink.Array_ushort2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<ushort2>()));
				break;
			case SyncArray<uint2> arr:
				arr.SetFrom((((ResoniteLink.Array_uint2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<uint2>()));
				break;
			case SyncArray<ulong2> arr:
				arr.SetFrom((((ResoniteLink.Array_ulong2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<ulong2>()));
				break;
			case SyncArray<sbyte2> arr:
				arr.SetFrom((((ResoniteLink.Array_sbyte2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<sbyte2>()));
				break;
			case SyncArray<short2> arr:
				arr.SetFrom((((ResoniteLink.Array_short2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<short2>()));
				break;
			case SyncArray<int2> arr:
				arr.SetFrom((((ResoniteLink.Array_int2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<int2>()));
				break;
			case SyncArray<long2> arr:
				arr.SetFrom((((ResoniteLink.Array_long2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<long2>()));
				break;
			case SyncArray<bool2> arr:
				arr.SetFrom((((ResoniteLink.Array_bool2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<bool2>()));
				break;
			// Supporting a new element type needs three matching parts in one new case: the
			// SyncArray<T> pattern, the Array_ cast and the Array.Empty<T> fallback. Without that
			// case, the type reaches the default throw.
			case SyncArray<float3> arr:
				arr.SetFrom((((ResoniteLink.Array_float3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<float3>()));
				break;
			case SyncArray<double3> arr:
				arr.SetFrom((((ResoniteLink.Array_double3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<double3>()));
				break;
			case SyncArray<byte3> arr:
				arr.SetFrom((((ResoniteLink.Array_byte3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<byte3>()));
				break;
			case SyncArray<ushort3> arr:
				arr.SetFrom((((ResoniteLink.Array_ushort3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<ushort3>()));
				break;
			case SyncArray<uint3> arr:
				arr.SetFrom((((ResoniteLink.Array_uint3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<uint3>()));
				break;
			case SyncArray<ulong3> arr:
				arr.SetFrom((((ResoniteLink.Array_ulong3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<ulong3>()));
				break;
			case SyncArray<sbyte3> arr:
				arr.SetFrom((((ResoniteLink.Array_sbyte3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<sbyte3>()));
				break;
			case SyncArray<short3> arr:
				arr.SetFrom((((ResoniteLink.Array_short3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<short3>()));
				break;
			case SyncArray<int3> arr:
				arr.SetFrom((((ResoniteLink.Array_int3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<int3>()));
				break;
			case SyncArray<long3> arr:
				arr.SetFrom((((ResoniteLink.Array_long3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<long3>()));
				break;
			case SyncArray<bool3> arr:
				arr.SetFrom((((ResoniteLink.Array_bool3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<bool3>()));
				break;
			// The four-component group mirrors the two- and three-component groups, with the same
			// element order and the same null fallback.
			case SyncArray<float4> arr:
				arr.SetFrom((((ResoniteLink.Array_float4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<float4>()));
				break;
			case SyncArray<double4> arr:
				arr.SetFrom((((ResoniteLink.Array_double4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<double4>()));
				break;
			case SyncArray<byte4> arr:
				arr.SetFrom((((ResoniteLink.Array_byte4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<byte4>()));
				break;
			case SyncArray<ushort4> arr:
				arr.SetFrom((((ResoniteLink.Array_ushort4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<ushort4>()));
				break;
			case SyncArray<uint4> arr:
				arr.SetFrom((((ResoniteLink.Array_uint4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<uint4>()));
				break;
			case SyncArray<ulong4> arr:
				arr.SetFrom((((ResoniteLink.Array_ulong4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<ulong4>()));
				break;
			case SyncArray<sbyte4> arr:
				arr.SetFrom((((ResoniteLink.Array_sbyte4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<sbyte4>()));
				break;
			case SyncArray<short4> arr:
				arr.SetFrom((((ResoniteLink.Array_short4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<short4>()));
				break;
			case SyncArray<int4> arr:
				arr.SetFrom((((ResoniteLink.Array_int4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<int4>()));
				break;
			case SyncArray<long4> arr:
				arr.SetFrom((((ResoniteLink.Array_long4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<long4>()));
				break;
			case SyncArray<bool4> arr:
				arr.SetFrom((((ResoniteLink.Array_bool4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<bool4>()));
				break;
			// Quaternions come in float and double forms, and each has its own link array type.
			case SyncArray<floatQ> arr:
				arr.SetFrom((((ResoniteLink.Array_floatQ)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<floatQ>()));
				break;
			case SyncArray<doubleQ> arr:
				arr.SetFrom((((ResoniteLink.Array_doubleQ)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<doubleQ>()));
				break;
			// The matrix cases cover square matrices of sizes 2, 3 and 4, in both float and
			// double. As with the other cases, a mismatched link array throws at the cast before
			// any element is converted.
			case SyncArray<float2x2> arr:
				arr.SetFrom((((ResoniteLink.Array_float2x2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<float2x2>()));
				break;
			case SyncArray<double2x2> arr:
				arr.SetFrom((((ResoniteLink.Array_double2x2)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<double2x2>()));
				break;
			case SyncArray<float3x3> arr:
				arr.SetFrom((((ResoniteLink.Array_float3x3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<float3x3>()));
				break;
			case SyncArray<double3x3> arr:
				arr.SetFrom((((ResoniteLink.Array_double3x3)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<double3x3>()));
				break;
			case SyncArray<float4x4> arr:
				arr.SetFrom((((ResoniteLink.Array_float4x4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<float4x4>()));
				break;
			case SyncArray<double4x4> arr:
				arr.SetFrom((((ResoniteLink.Array_double4x4)linkArray).Values?.Select(v => ResoniteLinkTypeMapper.ToEngine(v)) ?? Array.Empty<double4x4>()));
				break;
			// The default case is reached by any element type without a case above, and also by a
			// null array.
			default:
				// GetNiceFullName formats the engine array's runtime type for the message. The
				// link array's type is not included, so the message names only the unsupported
				// engine side.
				throw new NotSupportedException("Array type not supported: " + array.GetType().GetNiceFullName());
		}
	}
}
