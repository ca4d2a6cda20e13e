// Replacement for Elements.Core: StringParsingHelper, making user text safe to put in rich text.
namespace Elements.Core
{
	public static class StringParsingHelper
	{
		/// <summary>
		/// The text wrapped so that the rich text parser shows its tags as they are rather than
		/// applying them (null stays null).
		/// </summary>
		public static string SanitizeFormatTags(this string text)
		{
			if (text == null)
			{
				return null;
			}
			return "<noparse>" + text.Replace("</noparse>", "", System.StringComparison.OrdinalIgnoreCase) + "</noparse>";
		}
	}
}
