// Replacement for Elements.Core: ReflectionExtensions, type lookups the engine makes by reflection.
using System;
using System.Reflection;

namespace Elements.Core
{
	public static class ReflectionExtensions
	{
		/// <summary>
		/// Whether the type is a Nullable&lt;T&gt;. Called by the class's name (not as an extension, so
		/// it doesn't clash with the extension of the same name).
		/// </summary>
		public static bool IsNullable(Type type)
		{
			return Nullable.GetUnderlyingType(type) != null;
		}

		/// <summary>
		/// The type arguments of the generic interface (given as its definition, e.g. IField&lt;&gt;)
		/// that the type is or implements; null when it implements no such interface.
		/// </summary>
		public static Type[] GetGenericArgumentsFromInterface(this Type type, Type genericInterface)
		{
			if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterface)
			{
				return type.GetGenericArguments();
			}
			foreach (Type implemented in type.GetInterfaces())
			{
				if (implemented.IsGenericType && implemented.GetGenericTypeDefinition() == genericInterface)
				{
					return implemented.GetGenericArguments();
				}
			}
			return null;
		}

		/// <summary>
		/// The type arguments of the generic class (given as its definition, e.g. SyncRef&lt;&gt;) that
		/// the type is or derives from; null when it derives from no such class.
		/// </summary>
		public static Type[] GetGenericArgumentsFromClass(this Type type, Type genericClass)
		{
			for (Type current = type; current != null; current = current.BaseType)
			{
				if (current.IsGenericType && current.GetGenericTypeDefinition() == genericClass)
				{
					return current.GetGenericArguments();
				}
			}
			return null;
		}

		/// <summary>
		/// Whether the type, or a class between it and baseType, declares its own method of the name
		/// (an override of the base's method).
		/// </summary>
		public static bool OverridesMethod(this Type type, string name, Type baseType)
		{
			const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			for (Type current = type; current != null && current != baseType; current = current.BaseType)
			{
				foreach (MethodInfo method in current.GetMethods(flags))
				{
					if (method.Name == name)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The generic method of the name with as many type parameters as given, made with those
		/// type arguments; null when there is none.
		/// </summary>
		public static MethodInfo GetGenericMethod(this Type type, string name, BindingFlags flags, params Type[] typeArguments)
		{
			foreach (MethodInfo method in type.GetMethods(flags))
			{
				if (method.Name == name && method.IsGenericMethodDefinition && method.GetGenericArguments().Length == typeArguments.Length)
				{
					return method.MakeGenericMethod(typeArguments);
				}
			}
			return null;
		}

		/// <summary>The types nested in the type, and those nested in them, all the way down.</summary>
		public static System.Collections.Generic.IEnumerable<Type> GetAllNestedTypes(this Type type)
		{
			foreach (Type nested in type.GetNestedTypes())
			{
				yield return nested;
				foreach (Type deeper in nested.GetAllNestedTypes())
				{
					yield return deeper;
				}
			}
		}
	}
}
