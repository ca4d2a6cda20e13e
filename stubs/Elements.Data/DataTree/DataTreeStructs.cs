// Part of the replacement for Elements.Core's data tree (shipped in the Elements.Data library): turns values into nodes and back.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Elements.Core
{
	/// <summary>
	/// A primitive becomes a DataTreeValue. A struct (a vector, quaternion, color, matrix ...)
	/// becomes a DataTreeList of its instance fields in declaration order, each turned the same
	/// way, so `float3` saves as [x, y, z] and loads back from it. An IEncodable saves and loads
	/// itself.
	/// </summary>
	internal static class DataTreeStructs
	{
		private static readonly ConcurrentDictionary<Type, FieldInfo[]> _fields = new ConcurrentDictionary<Type, FieldInfo[]>();

		private static FieldInfo[] Fields(Type type) => _fields.GetOrAdd(type, t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(f => f.MetadataToken).ToArray());

		private static bool IsStruct(Type type) => type.IsValueType && !type.IsPrimitive && !type.IsEnum && Nullable.GetUnderlyingType(type) == null && type != typeof(decimal) && type != typeof(Guid) && type != typeof(DateTime) && type != typeof(TimeSpan);

		public static DataTreeNode ToNode(object value)
		{
			if (value is DataTreeNode node)
			{
				return node;
			}
			if (value is IEncodable encodable)
			{
				return encodable.Save();
			}
			if (value == null || !IsStruct(value.GetType()))
			{
				return new DataTreeValue(value);
			}
			DataTreeList list = new DataTreeList();
			foreach (FieldInfo field in Fields(value.GetType()))
			{
				list.Add(ToNode(field.GetValue(value)));
			}
			return list;
		}

		public static object FromNode(DataTreeNode node, Type type)
		{
			if (type.IsInstanceOfType(node))
			{
				return node;
			}
			Type underlying = Nullable.GetUnderlyingType(type);
			if (underlying != null)
			{
				return node is DataTreeValue { IsNull: true } ? null : FromNode(node, underlying);
			}
			if (typeof(IEncodable).IsAssignableFrom(type))
			{
				IEncodable encodable = (IEncodable)Activator.CreateInstance(type);
				encodable.Load(node);
				return encodable;
			}
			if (!IsStruct(type))
			{
				return ((DataTreeValue)node).Extract(type);
			}
			List<DataTreeNode> items = ((DataTreeList)node).Children;
			FieldInfo[] fields = Fields(type);
			if (items.Count != fields.Length)
			{
				throw new InvalidCastException($"Cannot load {type} from a list of {items.Count} items");
			}
			object result = Activator.CreateInstance(type);
			for (int i = 0; i < fields.Length; i++)
			{
				fields[i].SetValue(result, FromNode(items[i], fields[i].FieldType));
			}
			return result;
		}
	}
}
