/*
 * Turns engine components into ResoniteLink component records and converts some field and
 * dictionary values into their ResoniteLink forms. GatherComponentData builds a full record:
 * GatherBasicComponentData fills the ID and encoded type, then GatherMembers fills a dictionary
 * keyed by sync member name with whatever GatherMemberData produces for each member.
 * GatherComponentReference builds the same ID and type but marks the record as reference-only and
 * adds no members. ConvertDictionary picks a typed conversion from a dictionary's key type, and
 * TryConvertEnumField turns enum and nullable enum fields into name-based fields. IDs come from
 * the shared References registry and type names from World.Types.
 */
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using ResoniteLink;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public partial class ResoniteLinkTranslator
{
	/// <summary>
	/// Builds the full form of a component: ID and encoded type first, then every member that
	/// GatherMemberData can convert. IsReferenceOnly is not set here, so the record keeps the
	/// flag's default value.
	/// </summary>
	public ResoniteLink.Component GatherComponentData(FenrefenEngine.Component component)
	{
		ResoniteLink.Component linkComponent = new ResoniteLink.Component();
		GatherBasicComponentData(component, linkComponent);
		// GatherMembers only adds entries and does not create the dictionary, so the dictionary
		// must be assigned before that call.
		linkComponent.Members = new Dictionary<string, ResoniteLink.Member>();
		GatherMembers(component, linkComponent.Members);
		return linkComponent;
	}

	/// <summary>
	/// Walks member slots from 0 to SyncMemberCount - 1 and uses the same index to fetch both the
	/// member and its name, so the two stay paired. Members that GatherMemberData turns into null
	/// are left out, so the result can hold fewer entries than SyncMemberCount. For example, with 5
	/// members of which one converts to null, 4 entries are added.
	/// </summary>
	private void GatherMembers(Worker worker, Dictionary<string, ResoniteLink.Member> members)
	{
		for (int i = 0; i < worker.SyncMemberCount; i++)
		{
			ISyncMember syncMember = worker.GetSyncMember(i);
			ResoniteLink.Member member = GatherMemberData(syncMember);
			// A null result means the member has no ResoniteLink form here. It is skipped rather
			// than stored as a null value.
			if (member != null)
			{
				// Dictionary.Add throws ArgumentException if the name is already present. This can
				// happen if two members share a name or if the caller passes in a dictionary that
				// already holds that name.
				members.Add(worker.GetSyncMemberName(i), member);
			}
		}
	}

	/// <summary>
	/// Builds the short form used to point at a component without sending its data. Only the ID and
	/// encoded type are filled, and Members is never assigned here.
	/// </summary>
	public ResoniteLink.Component GatherComponentReference(FenrefenEngine.Component component)
	{
		ResoniteLink.Component linkComponent = new ResoniteLink.Component();
		// The flag is set before the shared fill. GatherBasicComponentData does not read it, so
		// either order gives the same result.
		linkComponent.IsReferenceOnly = true;
		GatherBasicComponentData(component, linkComponent);
		return linkComponent;
	}

	/// <summary>
	/// Shared by the full and the reference builders, so both forms carry an identical ID and type
	/// string for the same component. The ID is looked up in the References registry, and the type
	/// is encoded by World.Types from the component's WorkerType.
	/// </summary>
	private void GatherBasicComponentData(FenrefenEngine.Component component, ResoniteLink.Component linkComponent)
	{
		linkComponent.ID = References.GetID(component);
		linkComponent.ComponentType = World.Types.EncodeType(component.WorkerType);
	}

	/// <summary>
	/// Dispatches on the key type alone and stops at the first match. Each branch calls
	/// ConvertSyncDictionary with three types: the engine key type, the ResoniteLink key type, and
	/// the concrete ResoniteLink dictionary class. It also passes a lambda that converts each key
	/// through ResoniteLinkTypeMapper.ToLink. For example, a dictionary keyed by
	/// Elements.Core.float3 goes to ConvertSyncDictionary&lt;Elements.Core.float3,
	/// ResoniteLink.float3, SyncDictionary_float3&gt;. Any key type not listed gives null, so
	/// callers must handle a null result.
	/// </summary>
	private ResoniteLink.SyncDictionary ConvertDictionary(ISyncDictionary dictionary)
	{
		Type keyType = dictionary.KeyType;
		// Enum keys go to ConvertEnumSyncDictionary and never reach the typed branches below. No
		// enum type equals any of the listed types, so this check does not hide any of them.
		if (keyType.IsEnum)
		{
			return ConvertEnumSyncDictionary(dictionary);
		}
		// For the primitive, string, Uri, DateTime and TimeSpan keys, the engine key type and the
		// ResoniteLink key type are the same, yet each key is still passed through ToLink.
		if (keyType == typeof(byte))
		{
			return ConvertSyncDictionary<byte, byte, SyncDictionary_byte>(dictionary, (byte key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(ushort))
		{
			return ConvertSyncDictionary<ushort, ushort, SyncDictionary_ushort>(dictionary, (ushort key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(uint))
		{
			return ConvertSyncDictionary<uint, uint, SyncDictionary_uint>(dictionary, (uint key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(ulong))
		{
			return ConvertSyncDictionary<ulong, ulong, SyncDictionary_ulong>(dictionary, (ulong key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(sbyte))
		{
			return ConvertSyncDictionary<sbyte, sbyte, SyncDictionary_sbyte>(dictionary, (sbyte key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(short))
		{
			return ConvertSyncDictionary<short, short, SyncDictionary_short>(dictionary, (short key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(int))
		{
			return ConvertSyncDictionary<int, int, SyncDictionary_int>(dictionary, (int key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(long))
		{
			return ConvertSyncDictionary<long, long, SyncDictionary_long>(dictionary, (long key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(float))
		{
			return ConvertSyncDictionary<float, float, SyncDictionary_float>(dictionary, (float key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(double))
		{
			return ConvertSyncDictionary<double, double, SyncDictionary_double>(dictionary, (double key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(decimal))
		{
			return ConvertSyncDictionary<decimal, decimal, SyncDictionary_decimal>(dictionary, (decimal key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(bool))
		{
			return ConvertSyncDictionary<bool, bool, SyncDictionary_bool>(dictionary, (bool key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(char))
		{
			return ConvertSyncDictionary<char, char, SyncDictionary_char>(dictionary, (char key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(string))
		{
			return ConvertSyncDictionary<string, string, SyncDictionary_string>(dictionary, (string key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		// Uri and string are the only reference-type keys accepted. Any other class used as a key
		// reaches the final null return.
		if (keyType == typeof(Uri))
		{
			return ConvertSyncDictionary<Uri, Uri, SyncDictionary_Uri>(dictionary, (Uri key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(DateTime))
		{
			return ConvertSyncDictionary<DateTime, DateTime, SyncDictionary_DateTime>(dictionary, (DateTime key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(TimeSpan))
		{
			return ConvertSyncDictionary<TimeSpan, TimeSpan, SyncDictionary_TimeSpan>(dictionary, (TimeSpan key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		// From here on, Elements.Core structs map to the ResoniteLink type of the same name. In
		// these branches the converter changes the key's type as well as passing the value
		// through.
		if (keyType == typeof(Elements.Core.color))
		{
			return ConvertSyncDictionary<Elements.Core.color, ResoniteLink.color, SyncDictionary_color>(dictionary, (Elements.Core.color key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.colorX))
		{
			return ConvertSyncDictionary<Elements.Core.colorX, ResoniteLink.colorX, SyncDictionary_colorX>(dictionary, (Elements.Core.colorX key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.color32))
		{
			return ConvertSyncDictionary<Elements.Core.color32, ResoniteLink.color32, SyncDictionary_color32>(dictionary, (Elements.Core.color32 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.Rect))
		{
			return ConvertSyncDictionary<Elements.Core.Rect, ResoniteLink.Rect, SyncDictionary_Rect>(dictionary, (Elements.Core.Rect key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.IntRect))
		{
			return ConvertSyncDictionary<Elements.Core.IntRect, ResoniteLink.IntRect, SyncDictionary_IntRect>(dictionary, (Elements.Core.IntRect key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.BoundingBox))
		{
			return ConvertSyncDictionary<Elements.Core.BoundingBox, ResoniteLink.BoundingBox, SyncDictionary_BoundingBox>(dictionary, (Elements.Core.BoundingBox key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		// The vector keys run through 2-, 3- and 4-component forms in the same element order:
		// float, double, byte, ushort, uint, ulong, sbyte, short, int, long and bool. Adding an
		// element type means adding a branch for each width.
		if (keyType == typeof(Elements.Core.float2))
		{
			return ConvertSyncDictionary<Elements.Core.float2, ResoniteLink.float2, SyncDictionary_float2>(dictionary, (Elements.Core.float2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.double2))
		{
			return ConvertSyncDictionary<Elements.Core.double2, ResoniteLink.double2, SyncDictionary_double2>(dictionary, (Elements.Core.double2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.byte2))
		{
			return ConvertSyncDictionary<Elements.Core.byte2, ResoniteLink.byte2, SyncDictionary_byte2>(dictionary, (Elements.Core.byte2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.ushort2))
		{
			return ConvertSyncDictionary<Elements.Core.ushort2, ResoniteLink.ushort2, SyncDictionary_ushort2>(dictionary, (Elements.Core.ushort2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.uint2))
		{
			return ConvertSyncDictionary<Elements.Core.uint2, ResoniteLink.uint2, SyncDictionary_uint2>(dictionary, (Elements.Core.uint2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.ulong2))
		{
			return ConvertSyncDictionary<Elements.Core.ulong2, ResoniteLink.ulong2, SyncDictionary_ulong2>(dictionary, (Elements.Core.ulong2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.sbyte2))
		{
			return ConvertSyncDictionary<Elements.Core.sbyte2, ResoniteLink.sbyte2, SyncDictionary_sbyte2>(dictionary, (Elements.Core.sbyte2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.short2))
		{
			return ConvertSyncDictionary<Elements.Core.short2, ResoniteLink.short2, SyncDictionary_short2>(dictionary, (Elements.Core.short2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.int2))
		{
			return ConvertSyncDictionary<Elements.Core.int2, ResoniteLink.int2, SyncDictionary_int2>(dictionary, (Elements.Core.int2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.long2))
		{
			return ConvertSyncDictionary<Elements.Core.long2, ResoniteLink.long2, SyncDictionary_long2>(dictionary, (Elements.Core.long2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.bool2))
		{
			return ConvertSyncDictionary<Elements.Core.bool2, ResoniteLink.bool2, SyncDictionary_bool2>(dictionary, (Elements.Core.bool2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.float3))
		{
			return ConvertSyncDictionary<Elements.Core.float3, ResoniteLink.float3, SyncDictionary_float3>(dictionary, (Elements.Core.float3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.double3))
		{
			return ConvertSyncDictionary<Elements.Core.double3, ResoniteLink.double3, SyncDictionary_double3>(dictionary, (Elements.Core.double3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.byte3))
		{
			return ConvertSyncDictionary<Elements.Core.byte3, ResoniteLink.byte3, SyncDictionary_byte3>(dictionary, (Elements.Core.byte3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.ushort3))
		{
			return ConvertSyncDictionary<Elements.Core.ushort3, ResoniteLink.ushort3, SyncDictionary_ushort3>(dictionary, (Elements.Core.ushort3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.uint3))
		{
			return ConvertSyncDictionary<Elements.Core.uint3, ResoniteLink.uint3, SyncDictionary_uint3>(dictionary, (Elements.Core.uint3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.ulong3))
		{
			return ConvertSyncDictionary<Elements.Core.ulong3, ResoniteLink.ulong3, SyncDictionary_ulong3>(dictionary, (Elements.Core.ulong3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.sbyte3))
		{
			return ConvertSyncDictionary<Elements.Core.sbyte3, ResoniteLink.sbyte3, SyncDictionary_sbyte3>(dictionary, (Elements.Core.sbyte3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.short3))
		{
			return ConvertSyncDictionary<Elements.Core.short3, ResoniteLink.short3, SyncDictionary_short3>(dictionary, (Elements.Core.short3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.int3))
		{
			return ConvertSyncDictionary<Elements.Core.int3, ResoniteLink.int3, SyncDictionary_int3>(dictionary, (Elements.Core.int3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.long3))
		{
			return ConvertSyncDictionary<Elements.Core.long3, ResoniteLink.long3, SyncDictionary_long3>(dictionary, (Elements.Core.long3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.bool3))
		{
			return ConvertSyncDictionary<Elements.Core.bool3, ResoniteLink.bool3, SyncDictionary_bool3>(dictionary, (Elements.Core.bool3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.float4))
		{
			return ConvertSyncDictionary<Elements.Core.float4, ResoniteLink.float4, SyncDictionary_float4>(dictionary, (Elements.Core.float4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.double4))
		{
			return ConvertSyncDictionary<Elements.Core.double4, ResoniteLink.double4, SyncDictionary_double4>(dictionary, (Elements.Core.double4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.byte4))
		{
			return ConvertSyncDictionary<Elements.Core.byte4, ResoniteLink.byte4, SyncDictionary_byte4>(dictionary, (Elements.Core.byte4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.ushort4))
		{
			return ConvertSyncDictionary<Elements.Core.ushort4, ResoniteLink.ushort4, SyncDictionary_ushort4>(dictionary, (Elements.Core.ushort4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.uint4))
		{
			return ConvertSyncDictionary<Elements.Core.uint4, ResoniteLink.uint4, SyncDictionary_uint4>(dictionary, (Elements.Core.uint4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.ulong4))
		{
			return ConvertSyncDictionary<Elements.Core.ulong4, ResoniteLink.ulong4, SyncDictionary_ulong4>(dictionary, (Elements.Core.ulong4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.sbyte4))
		{
			return ConvertSyncDictionary<Elements.Core.sbyte4, ResoniteLink.sbyte4, SyncDictionary_sbyte4>(dictionary, (Elements.Core.sbyte4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.short4))
		{
			return ConvertSyncDictionary<Elements.Core.short4, ResoniteLink.short4, SyncDictionary_short4>(dictionary, (Elements.Core.short4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.int4))
		{
			return ConvertSyncDictionary<Elements.Core.int4, ResoniteLink.int4, SyncDictionary_int4>(dictionary, (Elements.Core.int4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.long4))
		{
			return ConvertSyncDictionary<Elements.Core.long4, ResoniteLink.long4, SyncDictionary_long4>(dictionary, (Elements.Core.long4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.bool4))
		{
			return ConvertSyncDictionary<Elements.Core.bool4, ResoniteLink.bool4, SyncDictionary_bool4>(dictionary, (Elements.Core.bool4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		// Quaternion keys, then square matrix keys in float and double precision for sizes 2x2,
		// 3x3 and 4x4.
		if (keyType == typeof(Elements.Core.floatQ))
		{
			return ConvertSyncDictionary<Elements.Core.floatQ, ResoniteLink.floatQ, SyncDictionary_floatQ>(dictionary, (Elements.Core.floatQ key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.doubleQ))
		{
			return ConvertSyncDictionary<Elements.Core.doubleQ, ResoniteLink.doubleQ, SyncDictionary_doubleQ>(dictionary, (Elements.Core.doubleQ key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.float2x2))
		{
			return ConvertSyncDictionary<Elements.Core.float2x2, ResoniteLink.float2x2, SyncDictionary_float2x2>(dictionary, (Elements.Core.float2x2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.double2x2))
		{
			return ConvertSyncDictionary<Elements.Core.double2x2, ResoniteLink.double2x2, SyncDictionary_double2x2>(dictionary, (Elements.Core.double2x2 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.float3x3))
		{
			return ConvertSyncDictionary<Elements.Core.float3x3, ResoniteLink.float3x3, SyncDictionary_float3x3>(dictionary, (Elements.Core.float3x3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.double3x3))
		{
			return ConvertSyncDictionary<Elements.Core.double3x3, ResoniteLink.double3x3, SyncDictionary_double3x3>(dictionary, (Elements.Core.double3x3 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.float4x4))
		{
			return ConvertSyncDictionary<Elements.Core.float4x4, ResoniteLink.float4x4, SyncDictionary_float4x4>(dictionary, (Elements.Core.float4x4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		if (keyType == typeof(Elements.Core.double4x4))
		{
			return ConvertSyncDictionary<Elements.Core.double4x4, ResoniteLink.double4x4, SyncDictionary_double4x4>(dictionary, (Elements.Core.double4x4 key) => ResoniteLinkTypeMapper.ToLink(key));
		}
		// Reached for any key type not matched above. A nullable key such as int? also lands here,
		// because typeof(int?) is not equal to typeof(int).
		return null;
	}

	/// <summary>
	/// Returns a ResoniteLink field only for enum or nullable-enum value types and null for
	/// anything else, so the caller can try other conversions on a null result. Values are sent as
	/// the enum's ToString text, which is the member name for a defined value. An undefined value
	/// gives its number, and a [Flags] combination gives a comma-separated list of names. EnumType
	/// holds the type's short Name without its namespace.
	/// </summary>
	private ResoniteLink.Field TryConvertEnumField(IField field)
	{
		if (field.ValueType.IsNullable())
		{
			// Nullable.GetUnderlyingType unwraps Nullable<T> to T. For example, a field of type
			// BlendMode? (an example enum name) yields BlendMode, and that enum type then decides
			// the branch.
			Type underlyingType = Nullable.GetUnderlyingType(field.ValueType);
			// A nullable value type that wraps something other than an enum, such as float?, is
			// rejected here rather than falling through to the non-nullable check.
			if (!underlyingType.IsEnum)
			{
				return null;
			}
			// The null-conditional call turns a field that holds no value into a null Value,
			// instead of throwing on the missing boxed value.
			return new Field_Nullable_Enum
			{
				EnumType = underlyingType.Name,
				Value = field.BoxedValue?.ToString()
			};
		}
		// This is reached only for non-nullable value types, so a plain enum field is accepted
		// here and every other type is rejected.
		if (!field.ValueType.IsEnum)
		{
			return null;
		}
		// There is no null check on BoxedValue in this branch, unlike the nullable branch above.
		return new Field_Enum
		{
			EnumType = field.ValueType.Name,
			Value = field.BoxedValue.ToString()
		};
	}
}
