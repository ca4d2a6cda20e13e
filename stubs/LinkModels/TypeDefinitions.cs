// Replacement for the external link library's reflection models: what the engine answers when a
// client asks about a type, an enum, a component or a sync object. Type names inside are encoded
// by the world's type registry.
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ResoniteLink;

public class TypeDefinition
{
	public string FullTypeName { get; set; }

	/// <summary>The name without the generic arity suffix.</summary>
	public string Name { get; set; }

	public string Namespace { get; set; }

	public string AssemblyName { get; set; }

	public bool IsAbstract { get; set; }

	public bool IsInterface { get; set; }

	public bool IsValueType { get; set; }

	public bool IsEnginePrimitive { get; set; }

	public bool IsEnum { get; set; }

	public bool IsComponent { get; set; }

	public bool IsSyncObject { get; set; }

	public bool IsWorldElement { get; set; }

	public bool IsGenericType { get; set; }

	public bool IsGenericTypeDefinition { get; set; }

	/// <summary>Generic parameters the type adds itself, apart from those of its declaring type.</summary>
	public int DirectGenericParameterCount { get; set; }

	public bool IsNested { get; set; }

	public string DeclaringType { get; set; }

	/// <summary>Set for a closed generic type.</summary>
	public List<TypeReference> GenericArguments { get; set; }

	/// <summary>Set for a generic type definition.</summary>
	public List<GenericParameter> GenericParameters { get; set; }

	public List<TypeReference> Interfaces { get; set; }

	/// <summary>Null when the base type is object, not supported or not asked for.</summary>
	public TypeReference BaseType { get; set; }
}

/// <summary>A type named by its encoded type, or a generic parameter by its name.</summary>
public class TypeReference
{
	public string Type { get; set; }

	public bool IsGenericParameter { get; set; }

	public List<TypeReference> GenericArguments { get; set; }
}

/// <summary>A generic parameter and its constraints.</summary>
public class GenericParameter
{
	public string Name { get; set; }

	public bool Class { get; set; }

	public bool Struct { get; set; }

	public bool Unmanaged { get; set; }

	public bool Enum { get; set; }

	/// <summary>Type constraints; null when there are none.</summary>
	public List<TypeReference> Types { get; set; }
}

public class EnumDefinition
{
	public TypeDefinition Type { get; set; }

	public string BackingType { get; set; }

	public bool IsFlags { get; set; }

	/// <summary>Member name to value, widened to long.</summary>
	public Dictionary<string, long> Values { get; set; }
}

/// <summary>A worker type with its sync members and sync methods.</summary>
public abstract class WorkerDefinition
{
	public TypeDefinition Type { get; set; }

	public Dictionary<string, MemberDefinition> Members { get; set; }

	public List<SyncMethodDefinition> Methods { get; set; }
}

public class ComponentDefinition : WorkerDefinition
{
	public string CategoryPath { get; set; }

	public bool BaseTypeIsComponent { get; set; }
}

public class SyncObjectDefinition : WorkerDefinition
{
	public bool BaseTypeIsSyncObject { get; set; }
}

public class SyncMethodDefinition
{
	public string Name { get; set; }

	public bool IsStatic { get; set; }

	/// <summary>The method returns a task; ReturnType is then the task's result type.</summary>
	public bool IsAsync { get; set; }

	public TypeReference ReturnType { get; set; }

	public Dictionary<string, TypeReference> Parameters { get; set; } = new Dictionary<string, TypeReference>();
}

/// <summary>
/// The kind and types of one sync member. Subtypes carry a "$type" discriminator (type name with
/// its first letter lower-cased).
/// </summary>
[JsonPolymorphic]
[JsonDerivedType(typeof(FieldDefinition), "fieldDefinition")]
[JsonDerivedType(typeof(ReferenceDefinition), "referenceDefinition")]
[JsonDerivedType(typeof(SyncObjectMemberDefinition), "syncObjectMemberDefinition")]
[JsonDerivedType(typeof(SyncPlaybackDefinition), "syncPlaybackDefinition")]
[JsonDerivedType(typeof(ListDefinition), "listDefinition")]
[JsonDerivedType(typeof(DictionaryDefinition), "dictionaryDefinition")]
[JsonDerivedType(typeof(ArrayDefinition), "arrayDefinition")]
[JsonDerivedType(typeof(EmptyMemberDefinition), "emptyMemberDefinition")]
public abstract class MemberDefinition
{
	/// <summary>The member's own type.</summary>
	public TypeReference Type { get; set; }
}

public class FieldDefinition : MemberDefinition
{
	public TypeReference ValueType { get; set; }
}

public class ReferenceDefinition : MemberDefinition
{
	public TypeReference TargetType { get; set; }
}

public class SyncObjectMemberDefinition : MemberDefinition
{
}

public class SyncPlaybackDefinition : MemberDefinition
{
}

public class ListDefinition : MemberDefinition
{
	public MemberDefinition ElementDefinition { get; set; }
}

public class DictionaryDefinition : MemberDefinition
{
	public TypeReference KeyType { get; set; }

	public MemberDefinition ElementDefinition { get; set; }
}

public class ArrayDefinition : MemberDefinition
{
	public TypeReference ValueType { get; set; }
}

public class EmptyMemberDefinition : MemberDefinition
{
}
