/*
 * Describes how a concrete node type is made from a type argument. An optional predicate filters
 * arguments and an optional factory replaces plain generic instantiation; a null delegate accepts
 * everything or falls back to MakeGenericType.
 */
using System;

namespace FenrefenEngine.ProtoFlux;

public readonly struct NodeTypeRecord
{
	public readonly Type baseType;

	public readonly Predicate<Type> typeChecker;

	public readonly Func<Type, Type> typeInstancer;

	public NodeTypeRecord(Type baseType, Predicate<Type> typeChecker, Func<Type, Type> typeInstancer)
	{
		this.baseType = baseType;
		this.typeChecker = typeChecker;
		this.typeInstancer = typeInstancer;
	}

	public bool CanHandleType(Type type)
	{
		if (typeChecker != null)
		{
			return typeChecker(type);
		}
		return true;
	}

	public Type InstanceType(Type argument)
	{
		if (typeInstancer != null)
		{
			return typeInstancer(argument);
		}
		// For example, baseType List<> with argument int gives List<int>.
		return baseType.MakeGenericType(argument);
	}
}
