// Replacement for Elements.Core's type helpers: nullable checks, readable type names and walks of a
// type's interfaces and generic base classes, as the engine's reflection code calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Elements.Core
{
	public static class TypeHelper
	{
		/// <summary>
		/// Whether the type is the given one or derives from it (or implements it).
		/// </summary>
		public static bool InheritsFrom(this Type type, Type baseType) => baseType != null && baseType.IsAssignableFrom(type);

		/// <summary>
		/// Whether the type is a quaternion (floatQ or doubleQ).
		/// </summary>
		public static bool IsQuaternionType(this Type type) => type == typeof(floatQ) || type == typeof(doubleQ);

		public static bool IsNullable(this Type type) => Nullable.GetUnderlyingType(type) != null;

		/// <summary>
		/// The full name without arity suffixes, with generic arguments written out by their own
		/// nice full names, e.g. "System.Collections.Generic.List&lt;System.Int32&gt;".
		/// </summary>
		public static string GetNiceFullName(this Type type)
		{
			string name = Regex.Replace((type.IsGenericType ? type.GetGenericTypeDefinition() : type).FullName ?? type.Name, "`\\d+", "");
			if (!type.IsGenericType || type.IsGenericTypeDefinition)
			{
				return name;
			}
			return name + "<" + string.Join(", ", type.GetGenericArguments().Select(GetNiceFullName)) + ">";
		}

		/// <summary>
		/// The full name written as in code: the namespace, declaring types joined by nested, and
		/// generic arguments between open and close, by their full names when fullArguments (else
		/// their plain names).
		/// </summary>
		public static string GetNiceFullName(this Type type, string open, string close, string nested, bool fullArguments)
		{
			if (type.IsGenericParameter)
			{
				return type.Name;
			}
			if (type.IsArray)
			{
				return type.GetElementType().GetNiceFullName(open, close, nested, fullArguments) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
			}
			string name = Regex.Replace(type.Name, "`\\d+", "");
			name = type.IsNested ? type.DeclaringType.GetNiceFullName(open, close, nested, fullArguments) + nested + name : (type.Namespace == null ? name : type.Namespace + "." + name);
			Type[] arguments = type.GetGenericArguments();
			int inherited = type.IsNested ? type.DeclaringType.GetGenericArguments().Length : 0;
			if (arguments.Length <= inherited)
			{
				return name;
			}
			IEnumerable<string> own = arguments.Skip(inherited).Select((Type a) => fullArguments ? a.GetNiceFullName(open, close, nested, true) : a.GetNiceName(open, close, nested));
			return name + open + string.Join(", ", own) + close;
		}

		/// <summary>
		/// The interfaces the type names itself: not those it inherits from its base class, nor
		/// those only reached through another of its interfaces.
		/// </summary>
		public static IEnumerable<Type> EnumerateDirectInterfaces(this Type type)
		{
			Type[] all = type.GetInterfaces();
			HashSet<Type> indirect = new HashSet<Type>(type.BaseType?.GetInterfaces() ?? Type.EmptyTypes);
			foreach (Type item in all)
			{
				indirect.UnionWith(item.GetInterfaces());
			}
			return all.Where(i => !indirect.Contains(i));
		}

		/// <summary>
		/// Every interface of the type (itself first, when it is one), each once: nearest first,
		/// going from the type's own interfaces to those of its base classes.
		/// </summary>
		public static IEnumerable<Type> EnumerateInterfacesRecursively(this Type type)
		{
			HashSet<Type> seen = new HashSet<Type>();
			Queue<Type> pending = new Queue<Type>();
			if (type.IsInterface)
			{
				pending.Enqueue(type);
			}
			for (Type level = type; level != null; level = level.BaseType)
			{
				foreach (Type item in level.EnumerateDirectInterfaces())
				{
					pending.Enqueue(item);
				}
				while (pending.Count > 0)
				{
					Type item = pending.Dequeue();
					if (!seen.Add(item))
					{
						continue;
					}
					yield return item;
					foreach (Type inner in item.EnumerateDirectInterfaces())
					{
						pending.Enqueue(inner);
					}
				}
			}
		}

		/// <summary>
		/// The type itself or its nearest base class that is built from the given generic
		/// definition, or null when there is none.
		/// </summary>
		public static Type FindGenericBaseClass(this Type type, Type genericDefinition)
		{
			for (Type level = type; level != null; level = level.BaseType)
			{
				if (level.IsGenericType && level.GetGenericTypeDefinition() == genericDefinition)
				{
					return level;
				}
			}
			return null;
		}
	}
}
