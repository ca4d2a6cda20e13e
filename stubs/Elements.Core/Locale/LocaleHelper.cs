// Replacement for Elements.Core: LocaleHelper, making locale keys (with format and arguments) from strings.
using System.Collections.Generic;

namespace Elements.Core
{
	public static class LocaleHelper
	{
		public static LocaleString AsLocaleKey(this string key, string format = null, bool continuous = true, Dictionary<string, object> arguments = null)
		{
			return new LocaleString(key, format, isLocaleKey: true, continuous, arguments);
		}

		public static LocaleString AsLocaleKey(this string key, string argName, object argValue)
		{
			return key.AsLocaleKey(null, argName, argValue);
		}

		public static LocaleString AsLocaleKey(this string key, string format, string argName, object argValue)
		{
			return new LocaleString(key, format, isLocaleKey: true, isContinuous: true, new Dictionary<string, object> { { argName, argValue } });
		}

		public static LocaleString AsLocaleKey(this string key, params (string name, object value)[] arguments)
		{
			return key.AsLocaleKey(null, arguments);
		}

		public static LocaleString AsLocaleKey(this string key, string format, params (string name, object value)[] arguments)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			foreach ((string name, object value) in arguments)
			{
				dictionary[name] = value;
			}
			return new LocaleString(key, format, isLocaleKey: true, isContinuous: true, dictionary);
		}
	}
}
