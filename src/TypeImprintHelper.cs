/*
 * Writes a binary signature of a type to a BinaryWriter. An enum writes its name, then every
 * member name, then every member value. Primitive and engine-primitive value types write their
 * registered alias, and throw NotImplementedException when they have none.
 */
using Elements.Core;
using System;
using System.IO;

namespace FenrefenEngine;

public static class TypeImprintHelper
{
	private static void Imprint(Type type, BinaryWriter writer)
	{
		if (type.IsEnum)
		{
			ImprintEnum(type, writer);
		}
		else if (type.IsValueType)
		{
			if (type.IsPrimitive || Coder.IsEnginePrimitive(type))
			{
				string value = TypeManager.TryGetAlias(type);
				if (value == null)
				{
					throw new NotImplementedException("PrimitiveType: " + type.FullName + " has no alias!");
				}
				writer.Write(value);
			}
		}
	}

	private static void ImprintEnum(Type type, BinaryWriter writer)
	{
		writer.Write(type.Name);
		// Names and values are written as two separate runs, and Enum.GetNames and Enum.GetValues
		// list members in the same order, so the runs line up entry by entry.
		string[] names = Enum.GetNames(type);
		foreach (string text in names)
		{
			writer.Write(text);
		}
		// Values are written as int, whatever the enum's underlying type.
		foreach (object value in Enum.GetValues(type))
		{
			// A ulong-backed member is read unsigned and any other member is read signed. Casting
			// to int keeps the low 32 bits, so 0x1_0000_0005 is written as 5, while -1 passes
			// through 0xFFFFFFFFFFFFFFFF and is written as -1.
			ulong bits = Type.GetTypeCode(type) == TypeCode.UInt64 ? Convert.ToUInt64(value) : unchecked((ulong)Convert.ToInt64(value));
			writer.Write(unchecked((int)bits));
		}
	}

	private static void ImprintStruct(Type type)
	{
	}
}
