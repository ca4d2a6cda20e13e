// Replacement for ProtoFlux.Core: type questions the node model asks, and the kinds of numbers the
// basic types are (which the engine colours node elements by).
using System;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Core;

/// <summary>The kind of number a basic type is.</summary>
public enum PrimitiveClass
{
	None,
	SignedInteger,
	UnsignedInteger,
	FloatingPoint
}

public static class ReflectionHelper
{
	private static readonly Type[] signed = { typeof(sbyte), typeof(short), typeof(int), typeof(long) };

	private static readonly Type[] unsigned = { typeof(byte), typeof(ushort), typeof(uint), typeof(ulong) };

	private static readonly Type[] floating = { typeof(float), typeof(double), typeof(decimal) };

	public static PrimitiveClass ClassifyPrimitive(this Type type)
	{
		if (Array.IndexOf(signed, type) >= 0)
		{
			return PrimitiveClass.SignedInteger;
		}
		if (Array.IndexOf(unsigned, type) >= 0)
		{
			return PrimitiveClass.UnsignedInteger;
		}
		return Array.IndexOf(floating, type) >= 0 ? PrimitiveClass.FloatingPoint : PrimitiveClass.None;
	}

	/// <summary>The type's place among the types of its class, smallest first; -1 for other types.</summary>
	public static int GetPrimitiveClassRank(this Type type)
	{
		return type.ClassifyPrimitive() switch
		{
			PrimitiveClass.SignedInteger => Array.IndexOf(signed, type),
			PrimitiveClass.UnsignedInteger => Array.IndexOf(unsigned, type),
			PrimitiveClass.FloatingPoint => Array.IndexOf(floating, type),
			_ => -1
		};
	}

	/// <summary>The rank of the largest type of the class.</summary>
	public static int GetPrimitiveClassMaxRank(this PrimitiveClass primitiveClass)
	{
		return primitiveClass switch
		{
			PrimitiveClass.SignedInteger => signed.Length - 1,
			PrimitiveClass.UnsignedInteger => unsigned.Length - 1,
			PrimitiveClass.FloatingPoint => floating.Length - 1,
			_ => 0
		};
	}

	/// <summary>Whether the type holds no references, so it fits value inputs and outputs.</summary>
	public static bool IsUnmanaged(this Type type)
	{
		if (!type.IsValueType || type.IsGenericTypeDefinition)
		{
			return false;
		}
		return !(bool)typeof(RuntimeHelpers).GetMethod(nameof(RuntimeHelpers.IsReferenceOrContainsReferences)).MakeGenericMethod(type).Invoke(null, null);
	}

	public static bool IsNullable(this Type type)
	{
		return Nullable.GetUnderlyingType(type) != null;
	}
}
