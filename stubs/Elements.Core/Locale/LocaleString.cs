// Replacement for Elements.Core: LocaleString, a text that is either shown as it is or looked up as a locale key.
using System.Collections.Generic;

namespace Elements.Core
{
	/// <summary>
	/// Either plain text (content as it is) or a locale key (content is the key, looked up in the
	/// current locale, then put into format with the arguments). A continuous one follows later
	/// locale changes.
	/// </summary>
	public struct LocaleString
	{
		public string content;

		public string format;

		public bool isLocaleKey;

		public bool isContinuous;

		public Dictionary<string, object> arguments;

		public LocaleString(string content, string format = null, bool isLocaleKey = false, bool isContinuous = true, Dictionary<string, object> arguments = null)
		{
			this.content = content;
			this.format = format;
			this.isLocaleKey = isLocaleKey;
			this.isContinuous = isContinuous;
			this.arguments = arguments;
		}

		/// <summary>
		/// A copy of this string put into the given format ({0} stands for the text).
		/// </summary>
		public readonly LocaleString SetFormat(string format)
		{
			LocaleString copy = this;
			copy.format = format;
			return copy;
		}

		public static implicit operator LocaleString(string text)
		{
			return new LocaleString(text);
		}

		public override string ToString()
		{
			return isLocaleKey ? "Key: " + content : content;
		}
	}
}
