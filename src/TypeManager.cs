using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace FenrefenEngine;

/// <summary>
/// Names types for saved and synchronized data, and finds them again. A name is the type's
/// namespace-qualified name with the assembly in brackets, e.g. "[FenrefenEngine]FenrefenEngine.Slot";
/// generic arguments follow in angle brackets, and C# keywords stand for the basic types
/// ("float", "string").
/// </summary>
public partial class TypeManager
{
	/// <summary>
	/// The name of the color type in data saved before colors carried a profile.
	/// </summary>
	public const string LegacyMatchColor = "Elements.Core.color";

	private static readonly Dictionary<Type, string> aliases = new Dictionary<Type, string>
	{
		{ typeof(bool), "bool" }, { typeof(byte), "byte" }, { typeof(sbyte), "sbyte" }, { typeof(short), "short" },
		{ typeof(ushort), "ushort" }, { typeof(int), "int" }, { typeof(uint), "uint" }, { typeof(long), "long" },
		{ typeof(ulong), "ulong" }, { typeof(float), "float" }, { typeof(double), "double" }, { typeof(decimal), "decimal" },
		{ typeof(char), "char" }, { typeof(string), "string" }, { typeof(object), "object" }
	};

	private static readonly Dictionary<string, Type> aliasTypes = aliases.ToDictionary(p => p.Value, p => p.Key);

	private readonly Dictionary<string, Type> decodeCache = new Dictionary<string, Type>();

	public World World { get; private set; }

	public TypeManager(World world)
	{
		World = world;
	}

	/// <summary>
	/// Creates a worker of the type, as the type's own factory does when it has one.
	/// </summary>
	public static IWorker Instantiate(Type type)
	{
		if (!type.IsValidGenericType(validForInstantiation: true))
		{
			throw new ArgumentException("Invalid generic type: " + type);
		}
		MethodInfo factory = type.GetMethod("__New", BindingFlags.Static | BindingFlags.Public, Type.EmptyTypes);
		if (factory != null && type.IsAssignableFrom(factory.ReturnType))
		{
			return (IWorker)factory.Invoke(null, null);
		}
		return (IWorker)Activator.CreateInstance(type);
	}

	public static T Instantiate<T>() where T : IWorker, new()
	{
		return WorkerHelper<T>.New();
	}

	/// <summary>
	/// Types of the engine's and its libraries' assemblies, basic types, enums and delegates can be
	/// named in data, generic ones when all their arguments can.
	/// </summary>
	public bool IsSupported(Type type)
	{
		if (type == null)
		{
			return false;
		}
		if (type.IsArray)
		{
			return IsSupported(type.GetElementType());
		}
		if (type.IsGenericType && !type.IsGenericTypeDefinition && !type.GetGenericArguments().All(IsSupported))
		{
			return false;
		}
		if (aliases.ContainsKey(type) || type.IsEnum || type.Assembly == typeof(object).Assembly)
		{
			return true;
		}
		return IsDataModelAssembly(type.Assembly);
	}

	private static bool IsDataModelAssembly(Assembly assembly)
	{
		string name = assembly.GetName().Name;
		return assembly == typeof(World).Assembly || name.StartsWith("Elements.", StringComparison.Ordinal) || name.StartsWith("ProtoFlux", StringComparison.Ordinal) || name == "Renderite.Shared";
	}

	public string EncodeType(Type type)
	{
		if (type == null)
		{
			return null;
		}
		StringBuilder builder = new StringBuilder();
		Encode(type, builder);
		return builder.ToString();
	}

	private static void Encode(Type type, StringBuilder builder)
	{
		if (aliases.TryGetValue(type, out var alias))
		{
			builder.Append(alias);
			return;
		}
		if (type.IsArray)
		{
			Encode(type.GetElementType(), builder);
			builder.Append("[]");
			return;
		}
		Type definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
		builder.Append('[').Append(definition.Assembly.GetName().Name).Append(']').Append(definition.FullName);
		if (type.IsGenericType && !type.IsGenericTypeDefinition)
		{
			builder.Append('<');
			Type[] arguments = type.GetGenericArguments();
			for (int i = 0; i < arguments.Length; i++)
			{
				if (i > 0)
				{
					builder.Append(',');
				}
				Encode(arguments[i], builder);
			}
			builder.Append('>');
		}
	}

	/// <summary>
	/// Finds the type of a name; null when there's none. The assembly may be left out, and so may
	/// the namespace when only one type has the name.
	/// </summary>
	public Type DecodeType(string typename)
	{
		if (string.IsNullOrEmpty(typename))
		{
			return null;
		}
		lock (decodeCache)
		{
			if (decodeCache.TryGetValue(typename, out var cached))
			{
				return cached;
			}
		}
		int position = 0;
		Type type;
		try
		{
			type = Parse(typename, ref position);
			if (position != typename.Length)
			{
				type = null;
			}
		}
		catch (FormatException)
		{
			type = null;
		}
		lock (decodeCache)
		{
			decodeCache[typename] = type;
		}
		return type;
	}

	/// <summary>
	/// Reads a name typed by a person: the same form, with surrounding spaces allowed. Ambiguous
	/// short names resolve to null either way.
	/// </summary>
	public Type ParseNiceType(string typename, bool allowAmbiguous = false)
	{
		return DecodeType(typename?.Trim());
	}

	private Type Parse(string text, ref int position)
	{
		string assembly = null;
		if (position < text.Length && text[position] == '[')
		{
			int end = text.IndexOf(']', position);
			if (end < 0)
			{
				throw new FormatException("Unclosed assembly name in " + text);
			}
			assembly = text.Substring(position + 1, end - position - 1);
			position = end + 1;
		}
		int start = position;
		while (position < text.Length && text[position] != '<' && text[position] != '>' && text[position] != ',' && text[position] != '[')
		{
			position++;
		}
		string name = text.Substring(start, position - start).Trim();
		List<Type> arguments = null;
		if (position < text.Length && text[position] == '<')
		{
			arguments = new List<Type>();
			position++;
			while (true)
			{
				Type argument = Parse(text, ref position) ?? throw new FormatException("Unknown type argument in " + text);
				arguments.Add(argument);
				if (position >= text.Length)
				{
					throw new FormatException("Unclosed type arguments in " + text);
				}
				char c = text[position++];
				if (c == '>')
				{
					break;
				}
				if (c != ',')
				{
					throw new FormatException("Invalid type arguments in " + text);
				}
			}
		}
		Type type;
		if (arguments == null && assembly == null && aliasTypes.TryGetValue(name, out var aliased))
		{
			type = aliased;
		}
		else
		{
			if (arguments != null && !name.Contains('`'))
			{
				name = name + "`" + arguments.Count;
			}
			type = FindType(name, assembly);
			if (type != null && arguments != null)
			{
				type = type.MakeGenericType(arguments.ToArray());
			}
		}
		while (type != null && position + 1 < text.Length && text[position] == '[' && text[position + 1] == ']')
		{
			type = type.MakeArrayType();
			position += 2;
		}
		return type;
	}

	private static Type FindType(string name, string assemblyName)
	{
		IEnumerable<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies();
		if (assemblyName != null)
		{
			assemblies = assemblies.Where(a => a.GetName().Name == assemblyName);
		}
		foreach (Assembly assembly in assemblies)
		{
			Type type = assembly.GetType(name, throwOnError: false);
			if (type != null)
			{
				return type;
			}
		}
		if (name.Contains('.'))
		{
			return null;
		}
		Type found = null;
		foreach (Assembly assembly in assemblies)
		{
			if (assembly.IsDynamic || !IsDataModelAssembly(assembly))
			{
				continue;
			}
			foreach (Type type in GetTypes(assembly))
			{
				if (type.Name == name && !type.IsNested)
				{
					if (found != null && found != type)
					{
						return null;
					}
					found = type;
				}
			}
		}
		return found;
	}

	private static Type[] GetTypes(Assembly assembly)
	{
		try
		{
			return assembly.GetTypes();
		}
		catch (ReflectionTypeLoadException ex)
		{
			return ex.Types.Where(t => t != null).ToArray();
		}
	}

	/// <summary>
	/// Reads a type name of older data: .NET's own form, with assembly-qualified type arguments.
	/// </summary>
	public Type DecodeLegacyType(string typename)
	{
		if (string.IsNullOrEmpty(typename))
		{
			return null;
		}
		Type type = Type.GetType(typename, throwOnError: false);
		if (type != null)
		{
			return type;
		}
		foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
		{
			type = assembly.GetType(typename, throwOnError: false);
			if (type != null)
			{
				return type;
			}
		}
		return null;
	}

	/// <summary>
	/// Writes the type's name; a null type as an empty name when allowed.
	/// </summary>
	public void EncodeType(BinaryWriter writer, Type type, bool allowNull)
	{
		if (type == null && !allowNull)
		{
			throw new ArgumentNullException(nameof(type));
		}
		writer.Write(EncodeType(type) ?? "");
	}

	public Type DecodeType(BinaryReader reader, bool allowNull)
	{
		string typename = reader.ReadString();
		if (typename.Length == 0)
		{
			return allowNull ? null : throw new InvalidDataException("Missing type");
		}
		return DecodeType(typename) ?? throw new InvalidDataException("Unknown type: " + typename);
	}
}
