// Replacement for Elements.Core's readable type names (GetNiceName), as the engine's reflection code and logs call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elements.Core
{
	public static class TypeNameHelper
	{
		private static readonly Dictionary<Type, string> Keywords = new Dictionary<Type, string>
		{
			{ typeof(bool), "bool" },
			{ typeof(byte), "byte" },
			{ typeof(sbyte), "sbyte" },
			{ typeof(short), "short" },
			{ typeof(ushort), "ushort" },
			{ typeof(int), "int" },
			{ typeof(uint), "uint" },
			{ typeof(long), "long" },
			{ typeof(ulong), "ulong" },
			{ typeof(float), "float" },
			{ typeof(double), "double" },
			{ typeof(decimal), "decimal" },
			{ typeof(char), "char" },
			{ typeof(string), "string" },
			{ typeof(object), "object" },
			{ typeof(void), "void" }
		};

		/// <summary>The type's own name without its generic arity, e.g. "ValueAdd" for ValueAdd`1.</summary>
		public static string GetBareName(this Type type)
		{
			int backtick = type.Name.IndexOf('`');
			return backtick < 0 ? type.Name : type.Name.Substring(0, backtick);
		}

		/// <summary>
		/// The type's name as written in code: a keyword for the basic types, generic arguments
		/// between open and close (e.g. "List&lt;int&gt;"), a nested type after its declaring type
		/// joined by nested (e.g. "Outer.Inner").
		/// </summary>
		public static string GetNiceName(this Type type, string open = "<", string close = ">", string nested = ".")
		{
			if (Keywords.TryGetValue(type, out string keyword))
			{
				return keyword;
			}
			if (type.IsArray)
			{
				return type.GetElementType().GetNiceName(open, close, nested) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
			}
			string name = type.Name;
			int arity = name.IndexOf('`');
			if (arity >= 0)
			{
				name = name.Substring(0, arity);
			}
			if (type.IsNested && !type.IsGenericParameter)
			{
				name = type.DeclaringType.GetNiceName(open, close, nested) + nested + name;
			}
			if (!type.IsGenericType)
			{
				return name;
			}
			// A nested type's own arguments are those beyond its declaring type's.
			Type[] arguments = type.GetGenericArguments();
			int inherited = type.IsNested ? type.DeclaringType.GetGenericArguments().Length : 0;
			if (arguments.Length <= inherited)
			{
				return name;
			}
			IEnumerable<string> own = arguments.Skip(inherited).Select((Type a) => a.IsGenericParameter ? a.Name : a.GetNiceName(open, close, nested));
			return name + open + string.Join(", ", own) + close;
		}
	}
}
