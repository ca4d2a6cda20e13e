// Replacement for Elements.Core: PrimitiveTryParsers, the text parsers of the primitive types (invariant
// culture, as their values are written), boxed so that a field of any of them can be set by reflection.
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// Parses the text into a value of the parser's type; on failure the result is the type's default.
	/// </summary>
	public delegate bool PrimitiveTryParser(string text, out object result);

	public static class PrimitiveTryParsers
	{
		private static bool Box<T>(bool parsed, T value, out object result)
		{
			result = value;
			return parsed;
		}

		public static bool BooleanParser(string text, out object result) => Box(bool.TryParse(text?.Trim(), out bool v), v, out result);

		public static bool SByteParser(string text, out object result) => Box(sbyte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out sbyte v), v, out result);

		public static bool ByteParser(string text, out object result) => Box(byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out byte v), v, out result);

		public static bool Int16Parser(string text, out object result) => Box(short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out short v), v, out result);

		public static bool UInt16Parser(string text, out object result) => Box(ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort v), v, out result);

		public static bool Int32Parser(string text, out object result) => Box(int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v), v, out result);

		public static bool UInt32Parser(string text, out object result) => Box(uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out uint v), v, out result);

		public static bool Int64Parser(string text, out object result) => Box(long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long v), v, out result);

		public static bool UInt64Parser(string text, out object result) => Box(ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong v), v, out result);

		public static bool SingleParser(string text, out object result) => Box(float.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out float v), v, out result);

		public static bool DoubleParser(string text, out object result) => Box(double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double v), v, out result);

		public static bool DecimalParser(string text, out object result) => Box(decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v), v, out result);

		public static bool CharParser(string text, out object result) => Box(char.TryParse(text, out char v), v, out result);

		public static bool StringParser(string text, out object result) => Box(true, text, out result);

		public static bool UriParser(string text, out object result) => Box(Uri.TryCreate(text, UriKind.Absolute, out Uri v), v, out result);

		/// <summary>
		/// The parser of the type of the name (Boolean, Int32, Single, String, Uri, ...), or null.
		/// </summary>
		public static PrimitiveTryParser GetParser(string typeName)
		{
			return typeName switch
			{
				nameof(Boolean) => BooleanParser,
				nameof(SByte) => SByteParser,
				nameof(Byte) => ByteParser,
				nameof(Int16) => Int16Parser,
				nameof(UInt16) => UInt16Parser,
				nameof(Int32) => Int32Parser,
				nameof(UInt32) => UInt32Parser,
				nameof(Int64) => Int64Parser,
				nameof(UInt64) => UInt64Parser,
				nameof(Single) => SingleParser,
				nameof(Double) => DoubleParser,
				nameof(Decimal) => DecimalParser,
				nameof(Char) => CharParser,
				nameof(String) => StringParser,
				nameof(Uri) => UriParser,
				_ => null,
			};
		}
	}
}
