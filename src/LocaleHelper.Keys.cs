using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Making locale keys from strings, as the engine's code calls it (on this class by name, or as
/// string extensions found before Elements.Core's); each hands on to the same form there.
/// </summary>
public static partial class LocaleHelper
{
	public static LocaleString AsLocaleKey(this string key, string format = null, bool continuous = true, Dictionary<string, object> arguments = null)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, format, continuous, arguments);
	}

	public static LocaleString AsLocaleKey(this string key, string argName, object argValue)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, argName, argValue);
	}

	public static LocaleString AsLocaleKey(this string key, string format, string argName, object argValue)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, format, argName, argValue);
	}

	public static LocaleString AsLocaleKey(this string key, params (string name, object value)[] arguments)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, arguments);
	}

	public static LocaleString AsLocaleKey(this string key, string format, params (string name, object value)[] arguments)
	{
		return Elements.Core.LocaleHelper.AsLocaleKey(key, format, arguments);
	}
}
