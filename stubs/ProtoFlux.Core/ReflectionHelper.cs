// Replacement for ProtoFlux.Core: type questions the node model asks.
using System;
using System.Runtime.CompilerServices;

namespace ProtoFlux.Core;

public static class ReflectionHelper
{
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
