// Replacement for Elements.Core: StringHelper, small string helpers.
using System.Text;

namespace Elements.Core
{
	public static class StringHelper
	{
		/// <summary>The string cut to at most maxLength characters (null stays null).</summary>
		public static string ClampLength(string str, int maxLength) => str == null || str.Length <= maxLength ? str : str.Substring(0, maxLength);

		/// <summary>Whether the string has the value at the index (ordinal comparison).</summary>
		public static bool StartsWith(this string str, string value, int index) => index >= 0 && index <= str.Length && string.CompareOrdinal(str, index, value, 0, value.Length) == 0 && str.Length - index >= value.Length;

		/// <summary>The string with its first letter in upper case.</summary>
		public static string Capitalize(string str) => string.IsNullOrEmpty(str) ? str : char.ToUpperInvariant(str[0]) + str.Substring(1);

		/// <summary>
		/// A code name made readable: underscores become spaces and words run together are split,
		/// e.g. "LeftHand_IndexTip" gives "Left Hand Index Tip".
		/// </summary>
		public static string BeautifyName(this string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return name;
			}
			StringBuilder str = new StringBuilder(name.Length + 8);
			for (int i = 0; i < name.Length; i++)
			{
				char c = name[i];
				if (c == '_')
				{
					c = ' ';
				}
				bool wordStart = i > 0 && char.IsUpper(c) && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1])));
				if (wordStart && str.Length > 0 && str[str.Length - 1] != ' ')
				{
					str.Append(' ');
				}
				if (c != ' ' || (str.Length > 0 && str[str.Length - 1] != ' '))
				{
					str.Append(c);
				}
			}
			return str.ToString().Trim();
		}
	}
}
