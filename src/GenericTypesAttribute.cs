using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The type arguments a generic component is offered with in the component browser: a named group,
/// an explicit list, or the types derived from the listed ones.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class GenericTypesAttribute : Attribute
{
	public enum Group
	{
		EnginePrimitives,
		CommonEnums,
		Assets
	}

	public enum TypeMode
	{
		Types,
		DerivedTypes
	}

	public readonly TypeMode Mode;

	private readonly Type[] _types;

	/// <summary>
	/// The listed types; in DerivedTypes mode, every non-abstract type of the engine derived from
	/// one of them.
	/// </summary>
	public IEnumerable<Type> Types => Mode == TypeMode.DerivedTypes ? typeof(Worker).Assembly.GetTypes().Where(t => !t.IsAbstract && !t.ContainsGenericParameters && _types.Any(b => b != t && b.IsAssignableFrom(t))) : _types;

	public GenericTypesAttribute(Group group)
		: this(TypeMode.Types, GetTypes(group))
	{
	}

	public GenericTypesAttribute(params Type[] types)
		: this(TypeMode.Types, types)
	{
	}

	/// <summary>
	/// The group's types and the listed ones.
	/// </summary>
	public GenericTypesAttribute(Group group, params Type[] types)
		: this(TypeMode.Types, GetTypes(group).Concat(types).ToArray())
	{
	}

	public GenericTypesAttribute(TypeMode mode, params Type[] types)
	{
		Mode = mode;
		_types = types;
	}

	private static readonly Type[] _enginePrimitives = new Type[]
	{
		typeof(bool), typeof(byte), typeof(ushort), typeof(uint), typeof(ulong), typeof(sbyte), typeof(short), typeof(int), typeof(long),
		typeof(float), typeof(double), typeof(decimal), typeof(char), typeof(string), typeof(DateTime), typeof(TimeSpan), typeof(Uri),
		typeof(color), typeof(colorX), typeof(color32), typeof(floatQ), typeof(doubleQ),
		typeof(bool2), typeof(bool3), typeof(bool4), typeof(byte2), typeof(byte3), typeof(byte4), typeof(ushort2), typeof(ushort3), typeof(ushort4),
		typeof(uint2), typeof(uint3), typeof(uint4), typeof(ulong2), typeof(ulong3), typeof(ulong4), typeof(sbyte2), typeof(sbyte3), typeof(sbyte4),
		typeof(short2), typeof(short3), typeof(short4), typeof(int2), typeof(int3), typeof(int4), typeof(long2), typeof(long3), typeof(long4),
		typeof(float2), typeof(float3), typeof(float4), typeof(double2), typeof(double3), typeof(double4),
		typeof(float2x2), typeof(float3x3), typeof(float4x4), typeof(double2x2), typeof(double3x3), typeof(double4x4)
	};

	private static Type[] _commonEnums;

	private static Type[] _assets;

	public static Type[] GetTypes(Group group)
	{
		return group switch
		{
			Group.EnginePrimitives => _enginePrimitives,
			Group.CommonEnums => _commonEnums ??= typeof(Worker).Assembly.GetTypes().Where(t => t.IsEnum && t.IsPublic && t.Namespace == "FenrefenEngine").ToArray(),
			Group.Assets => _assets ??= typeof(Worker).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.GetInterface("IAsset") != null).ToArray(),
			_ => throw new ArgumentOutOfRangeException(nameof(group)),
		};
	}
}
