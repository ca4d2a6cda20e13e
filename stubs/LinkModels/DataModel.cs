// Replacement for the external link library's data model: slots, components and their members as
// they travel over the link. Member subtypes carry a "$type" discriminator (type name with its
// first letter lower-cased); the generated value-type members are listed in MemberTypes.cs.
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ResoniteLink;

/// <summary>
/// A slot. Every field is optional in an update: a null field is left as it is.
/// </summary>
public class Slot
{
	public string ID { get; set; }

	public Reference Parent { get; set; }

	public Field_float3 Position { get; set; }

	public Field_floatQ Rotation { get; set; }

	public Field_float3 Scale { get; set; }

	public Field_bool IsActive { get; set; }

	public Field_bool IsPersistent { get; set; }

	public Field_string Name { get; set; }

	public Field_string Tag { get; set; }

	public Field_long OrderOffset { get; set; }

	public List<Component> Components { get; set; }

	public List<Slot> Children { get; set; }
}

public class Component
{
	public string ID { get; set; }

	/// <summary>The component's type, encoded the way the world's type registry writes it.</summary>
	public string ComponentType { get; set; }

	/// <summary>When set, only ID and ComponentType are filled and Members is null.</summary>
	public bool IsReferenceOnly { get; set; }

	public Dictionary<string, Member> Members { get; set; }
}

/// <summary>
/// One synchronized member of a slot, component or sync object. ID is the member's own link ID.
/// </summary>
[JsonPolymorphic]
public abstract partial class Member
{
	public string ID { get; set; }
}

/// <summary>A single value.</summary>
public abstract class Field : Member
{
	[JsonIgnore]
	public abstract object BoxedValue { get; }
}

public abstract class Field<T> : Field
{
	public T Value { get; set; }

	[JsonIgnore]
	public override object BoxedValue => Value;
}

/// <summary>An enum value, written as the member's name; EnumType is the enum's short name.</summary>
public class Field_Enum : Field<string>
{
	public string EnumType { get; set; }
}

/// <summary>A nullable enum value; a null or empty Value is no value.</summary>
public class Field_Nullable_Enum : Field<string>
{
	public string EnumType { get; set; }
}

/// <summary>A field holding a type, encoded by the world's type registry; null for none.</summary>
public class Field_Type : Field
{
	public string Type { get; set; }

	[JsonIgnore]
	public override object BoxedValue => Type;
}

/// <summary>A reference to another element; a null or empty TargetID is a null reference.</summary>
public class Reference : Member
{
	public string TargetID { get; set; }
}

/// <summary>A sync object: a group of named members.</summary>
public class SyncObject : Member
{
	public Dictionary<string, Member> Members { get; set; }
}

/// <summary>A list of members, in order.</summary>
public class SyncList : Member
{
	public List<Member> Elements { get; set; } = new List<Member>();
}

/// <summary>Playback state; a null value leaves that setting as it is.</summary>
public class SyncPlayback : Member
{
	public bool? Play { get; set; }

	public bool? Loop { get; set; }

	public float? Speed { get; set; }

	/// <summary>Position in seconds.</summary>
	public double? Position { get; set; }
}

/// <summary>An array of plain values; the element type is given by the subtype.</summary>
public abstract class SyncArray : Member
{
}

public abstract class SyncArray<T> : SyncArray
{
	public List<T> Values { get; set; }
}

/// <summary>A keyed set of members; the key type is given by the subtype.</summary>
public abstract class SyncDictionary : Member
{
}

public abstract class SyncDictionary<TKey> : SyncDictionary
{
	public List<KeyValuePair<TKey, Member>> Elements { get; set; } = new List<KeyValuePair<TKey, Member>>();
}

/// <summary>A dictionary keyed by an enum; keys are the member names of EnumType.</summary>
public class SyncDictionary_Enum : SyncDictionary<string>
{
	public string EnumType { get; set; }
}
