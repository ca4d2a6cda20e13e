using System;

namespace FenrefenEngine;

public static class StringParsingHelper
{
	/// <summary>
	/// Makes text show as it is in rich text: it is wrapped in a noparse tag (a closing noparse
	/// inside it is dropped, so it can't end the wrap early).
	/// </summary>
	public static string SanitizeFormatTags(this string str)
	{
		if (str == null)
		{
			return null;
		}
		return "<noparse>" + str.Replace("</noparse>", "", StringComparison.OrdinalIgnoreCase) + "</noparse>";
	}
}
