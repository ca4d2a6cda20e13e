using System;
using System.Collections.Generic;
using System.Reflection;

namespace FenrefenEngine;

/// <summary>
/// Reads and writes a member nested inside a value, following a dot separated path of field names
/// (public or not). An empty path is the value itself. The boxed value of a nullable is its
/// underlying value, so a "value" step into a nullable reads and writes the value as is.
/// </summary>
public class StructMemberAccessor
{
	private readonly List<FieldInfo> _fields = new List<FieldInfo>();

	public Type RootType { get; }

	public Type TargetType { get; }

	public StructMemberAccessor(Type rootType, string path)
	{
		RootType = rootType;
		Type type = rootType;
		foreach (string name in (path ?? "").Split('.', StringSplitOptions.RemoveEmptyEntries))
		{
			FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (field == null)
			{
				throw new StructFieldMissingException(rootType, type, name);
			}
			_fields.Add(field);
			type = field.FieldType;
		}
		TargetType = type;
	}

	private static bool IsNullableValue(FieldInfo field)
	{
		return Nullable.GetUnderlyingType(field.DeclaringType) != null;
	}

	public object Get(object root)
	{
		object value = root;
		foreach (FieldInfo field in _fields)
		{
			if (value == null)
			{
				return null;
			}
			if (!IsNullableValue(field))
			{
				value = field.GetValue(value);
			}
		}
		return value;
	}

	/// <summary>
	/// Returns a new boxed root with the member set; the given root is left as it was.
	/// </summary>
	public object Set(object root, object value)
	{
		return Set(root, value, 0);
	}

	private object Set(object current, object value, int depth)
	{
		if (depth == _fields.Count)
		{
			return value;
		}
		FieldInfo field = _fields[depth];
		if (IsNullableValue(field))
		{
			return Set(current, value, depth + 1);
		}
		object copy = current == null ? Activator.CreateInstance(field.DeclaringType) : CopyBox(current);
		field.SetValue(copy, Set(field.GetValue(copy), value, depth + 1));
		return copy;
	}

	/// <summary>
	/// A boxed struct is copied so the caller's box stays unchanged; a class is written in place.
	/// </summary>
	private static object CopyBox(object value)
	{
		return value.GetType().IsValueType ? typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null) : value;
	}
}

/// <summary>
/// Thrown when a member path names a field a type does not have.
/// </summary>
public class StructFieldMissingException : Exception
{
	public Type RootType { get; }

	public Type StructType { get; }

	public string FieldName { get; }

	public StructFieldMissingException(Type rootType, Type structType, string fieldName) : base($"Field {fieldName} is missing on type {structType}")
	{
		RootType = rootType;
		StructType = structType;
		FieldName = fieldName;
	}
}
