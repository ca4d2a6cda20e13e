// Part of the Elements.Assets replacement: building and reading the '_'-separated variant identifiers of the descriptors.
using System;
using System.Globalization;

namespace Elements.Assets
{
	/// <summary>Reads the parts of a variant identifier in order.</summary>
	internal sealed class VariantIdentifierReader
	{
		private readonly string[] _parts;
		private int _index;

		public VariantIdentifierReader(string identifier, string kind)
		{
			_parts = (identifier ?? throw new ArgumentNullException(nameof(identifier))).Split('_');
			if (_parts[0] != kind)
			{
				throw new FormatException($"'{identifier}' is not a {kind} variant identifier");
			}
			_index = 1;
		}

		private string Next() => _index < _parts.Length ? _parts[_index++] : throw new FormatException("Variant identifier is too short");

		public int Int() => int.Parse(Next(), CultureInfo.InvariantCulture);

		public float Float() => float.Parse(Next(), CultureInfo.InvariantCulture);

		public bool Bool() => Next() == "1";

		public string String() => Uri.UnescapeDataString(Next());

		/// <summary>An enum value by name ('-' standing for '_', which separates the parts).</summary>
		public E Enum<E>() where E : struct, Enum => System.Enum.Parse<E>(Next().Replace('-', '_'));
	}

	internal static class VariantIdentifierWriter
	{
		public static string Build(string kind, params object[] parts)
		{
			string[] text = new string[parts.Length + 1];
			text[0] = kind;
			for (int i = 0; i < parts.Length; i++)
			{
				text[i + 1] = parts[i] switch
				{
					bool b => b ? "1" : "0",
					float f => f.ToString("R", CultureInfo.InvariantCulture),
					string s => Uri.EscapeDataString(s).Replace("_", "%5F"),
					Enum e => e.ToString().Replace('_', '-'),
					IFormattable x => x.ToString(null, CultureInfo.InvariantCulture),
					object o => o.ToString()
				};
			}
			return string.Join("_", text);
		}
	}
}
