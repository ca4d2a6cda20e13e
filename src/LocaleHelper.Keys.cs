using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The forms of making a locale key that the engine's code calls on this class by name; each hands
/// on to the same form of Elements.Core's string extension.
/// </summary>
public static partial class LocaleHelper
{
	public static LocaleString AsLocaleKey(string key, string format = null, bool continuous = true, Dictionary<string, object> arguments = null)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, format, continuous, arguments);
	}

	public static LocaleString AsLocaleKey(string key, string argName, object argValue)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, argName, argValue);
	}

	public static LocaleString AsLocaleKey(string key, string format, string argName, object argValue)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, format, argName, argValue);
	}

	public static LocaleString AsLocaleKey(string key, params (string name, object value)[] arguments)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, arguments);
	}

	public static LocaleString AsLocaleKey(string key, string format, params (string name, object value)[] arguments)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, format, arguments);
	}
}
