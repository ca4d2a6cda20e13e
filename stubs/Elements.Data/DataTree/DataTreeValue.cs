// Replacement for Elements.Core's DataTreeValue (shipped in the Elements.Data library): a leaf of the saved data tree.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A leaf holding one primitive value (null, bool, a number, string, Uri, byte[], DateTime, TimeSpan).
	/// Extract converts the stored value to the asked type, so a value keeps its meaning when the
	/// file format stores it in a wider type.
	/// </summary>
	public class DataTreeValue : DataTreeNode
	{
		public object Value { get; private set; }

		public bool IsNull => Value == null;

		public DataTreeValue(object value)
		{
			Value = Normalize(value);
		}

		public DataTreeValue(string value) { Value = value; }
		public DataTreeValue(bool value) { Value = value; }
		public DataTreeValue(char value) { Value = value.ToString(); }
		public DataTreeValue(byte value) { Value = (int)value; }
		public DataTreeValue(sbyte value) { Value = (int)value; }
		public DataTreeValue(short value) { Value = (int)value; }
		public DataTreeValue(ushort value) { Value = (int)value; }
		public DataTreeValue(int value) { Value = value; }
		public DataTreeValue(uint value) { Value = (long)value; }
		public DataTreeValue(long value) { Value = value; }
		public DataTreeValue(ulong value) { Value = unchecked((long)value); }
		public DataTreeValue(float value) { Value = (double)value; }
		public DataTreeValue(double value) { Value = value; }
		public DataTreeValue(decimal value) { Value = value.ToString(CultureInfo.InvariantCulture); }
		public DataTreeValue(Guid value) { Value = value.ToString(); }
		public DataTreeValue(Uri value) { Value = value; }
		public DataTreeValue(byte[] value) { Value = value; }
		public DataTreeValue(DateTime value) { Value = value.ToBinary(); }
		public DataTreeValue(TimeSpan value) { Value = value.Ticks; }

		/// <summary>
		/// Enums are stored by name, so reordering the members keeps saved data valid.
		/// </summary>
		public static DataTreeValue FromEnum<E>(E value) where E : Enum => new DataTreeValue(value.ToString());

		/// <summary>
		/// Replaces the stored value, e.g. when a saved asset link is rewritten.
		/// </summary>
		public void UpdateValue(object value)
		{
			Value = Normalize(value);
		}

		public void UpdateValue(Uri value)
		{
			Value = value;
		}

		public void UpdateValue(string value)
		{
			Value = value;
		}

		private static object Normalize(object value)
		{
			switch (value)
			{
				case null: return null;
				case string or bool or int or long or double or Uri or byte[]: return value;
				case char c: return c.ToString();
				case byte b: return (int)b;
				case sbyte sb: return (int)sb;
				case short s: return (int)s;
				case ushort us: return (int)us;
				case uint ui: return (long)ui;
				case ulong ul: return unchecked((long)ul);
				case float f: return (double)f;
				case decimal m: return m.ToString(CultureInfo.InvariantCulture);
				case Guid g: return g.ToString();
				case DateTime dt: return dt.ToBinary();
				case TimeSpan ts: return ts.Ticks;
				case Enum e: return e.ToString();
				default: throw new ArgumentException("Unsupported data tree value type: " + value.GetType());
			}
		}

		public T Extract<T>() => (T)Extract(typeof(T));

		/// <summary>
		/// The stored link, or null when the value is neither a Uri nor a string that parses as an
		/// absolute one.
		/// </summary>
		public Uri TryExtractURL()
		{
			if (Value is Uri uri)
			{
				return uri;
			}
			return Value is string text && Uri.TryCreate(text, UriKind.Absolute, out Uri parsed) ? parsed : null;
		}

		/// <summary>
		/// Converts the stored value to the given type; throws when it can't be converted.
		/// </summary>
		public object Extract(Type type)
		{
			Type underlying = Nullable.GetUnderlyingType(type);
			if (Value == null)
			{
				if (!type.IsValueType || underlying != null)
				{
					return null;
				}
				throw new InvalidCastException("Cannot extract null as " + type);
			}
			if (underlying != null)
			{
				type = underlying;
			}
			if (type.IsInstanceOfType(Value))
			{
				return Value;
			}
			if (type.IsEnum)
			{
				if (Value is string name)
				{
					return Enum.Parse(type, name);
				}
				return Enum.ToObject(type, Convert.ChangeType(Value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
			}
			if (type == typeof(string))
			{
				return Value switch
				{
					Uri u => u.OriginalString,
					byte[] bytes => Convert.ToBase64String(bytes),
					IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
					_ => Value.ToString()
				};
			}
			if (type == typeof(Uri))
			{
				string str = (string)Value;
				return str.Length == 0 ? null : new Uri(str, UriKind.RelativeOrAbsolute);
			}
			if (type == typeof(Guid))
			{
				return Guid.Parse((string)Value);
			}
			if (type == typeof(byte[]))
			{
				return Convert.FromBase64String((string)Value);
			}
			if (type == typeof(char))
			{
				return ((string)Value)[0];
			}
			if (type == typeof(DateTime))
			{
				return Value is string dateText ? DateTime.Parse(dateText, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) : DateTime.FromBinary(Convert.ToInt64(Value));
			}
			if (type == typeof(TimeSpan))
			{
				return Value is string spanText ? TimeSpan.Parse(spanText, CultureInfo.InvariantCulture) : new TimeSpan(Convert.ToInt64(Value));
			}
			if (type == typeof(decimal) && Value is string decimalText)
			{
				return decimal.Parse(decimalText, CultureInfo.InvariantCulture);
			}
			if (type == typeof(bool) && Value is string boolText)
			{
				return bool.Parse(boolText);
			}
			if (type == typeof(float) || type == typeof(double))
			{
				return Convert.ChangeType(Value, type, CultureInfo.InvariantCulture);
			}
			// Whole numbers wrap instead of throwing, as an unsigned value is stored in the signed
			// type of its width.
			if (Value is long or int)
			{
				long whole = Convert.ToInt64(Value);
				switch (Type.GetTypeCode(type))
				{
					case TypeCode.Byte: return unchecked((byte)whole);
					case TypeCode.SByte: return unchecked((sbyte)whole);
					case TypeCode.Int16: return unchecked((short)whole);
					case TypeCode.UInt16: return unchecked((ushort)whole);
					case TypeCode.Int32: return unchecked((int)whole);
					case TypeCode.UInt32: return unchecked((uint)whole);
					case TypeCode.Int64: return whole;
					case TypeCode.UInt64: return unchecked((ulong)whole);
				}
			}
			return Convert.ChangeType(Value, type, CultureInfo.InvariantCulture);
		}

		public override DataTreeNode Clone()
		{
			return new DataTreeValue(Value is byte[] bytes ? (byte[])bytes.Clone() : Value);
		}

		public override string ToString() => Value?.ToString() ?? "null";
	}
}
