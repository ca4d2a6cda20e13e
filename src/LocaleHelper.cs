/*
 * Resolves locale keys to text through the world's shared core locale provider. A string can be
 * formatted once, written into a field once (waiting for the locale to load if needed), or bound
 * to a LocaleStringDriver that keeps the field updated. AssignLocaleString picks between the last
 * two, and the tuple overloads copy their pairs into a pooled dictionary before delegating.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Key = System.Collections.Generic.KeyValuePair<string, object>;

namespace FenrefenEngine;

public static partial class LocaleHelper
{
	public static Dictionary<string, object> EvaluateArguments(this LocaleString str)
	{
		// Null or empty arguments yield null rather than an empty dictionary.
		if (str.arguments == null || str.arguments.Count == 0)
		{
			return null;
		}

		var dict = new Dictionary<string, object>();
		foreach (var argPair in str.arguments)
		{
			string value;
			
			// Field values are turned into strings now, so later changes to the field are not
			// reflected.
			if (argPair.Value is IField field)
			{
				value = field.BoxedValue?.ToString();
			}
			else
			{
				value = argPair.Value?.ToString();
			}

			dict.Add(argPair.Key, value);
		}

		return dict;
	}

	public static LocaleStringDriver GetLocalizedDriver(this IField<string> field)
	{
		// Null when the field isn't driven or its driving component isn't a LocaleStringDriver.
		return field.ActiveLink?.FindNearestParent<Component>() as LocaleStringDriver;
	}

	public static string GetLocalized(this IWorldElement element, LocaleString? str)
	{
		if (str.HasValue)
		{
			return element.GetLocalized(str.Value);
		}
		return null;
	}

	public static string GetLocalized(this IWorldElement element, LocaleString str)
	{
		if (str.isLocaleKey)
		{
			return element.GetLocalized(str.content, str.format, str.EvaluateArguments());
		}
		// Non-key strings return their content as is, without applying format.
		return str.content;
	}

	public static string GetLocalized(this IWorldElement element, string key, string format, string argName, object argValue)
	{
		return GetLocalized(element, key, format, (argName, argValue));
	}
	
	public static string GetLocalized(this IWorldElement element, string key, string format = null, params (string name, object value)[] args)
	{
		var dict = Pool.BorrowDictionary<string, object>();
		
		foreach (var arg in args)
		{
			dict.Add(arg.name, arg.value);
		}
		
		var localized = element.GetLocalized(key, format, dict);
		Pool.Return(ref dict);
		
		return localized;
	}
	
	public static string GetLocalized(this IWorldElement element, string key, string format = null, Dictionary<string, object> arguments = null)
	{
		var locale = element.GetCoreLocale();
		
		// With no locale asset, the Format call yields null, which string.Format renders as empty,
		// so "{0}" gives "".
		if (string.IsNullOrEmpty(format))
		{
			format = "{0}";
		}
		
		return string.Format(format, locale.Asset?.Format(key, arguments));
	}
	
	public static void SetLocalized(this IField<string> field, LocaleString str)
	{
		if (str.isLocaleKey)
		{
			field.SetLocalized(str.content, str.format, str.arguments);
		}
		else
		{
			field.Value = str.content;
		}
	}
	
	public static void SetLocalized(this IField<string> field, string key, string format, string argName, object argValue)
	{
		var dict = Pool.BorrowDictionary<string, object>();
		dict.Add(argName, argValue);

		// A copy is passed because the deferred task in SetLocalized can read the arguments after
		// the pooled dictionary has been returned.
		field.SetLocalized(key, format, new Dictionary<string, object>(dict));
		Pool.Return(ref dict);
	}
	
	public static void SetLocalized(this IField<string> field, string key, string format = null, Dictionary<string, object> arguments = null)
	{
		// The slot is only used to host the waiting task when the locale is not yet loaded.
		var slot = field.FindNearestParent<Slot>();
		var locale = field.GetCoreLocale();

		var localeAsset = locale.Asset?.Data;
		
		// Only null is replaced here, so an empty format stays empty and yields an empty string,
		// unlike in GetLocalized.
		format = format ?? "{0}";
		
		if (localeAsset == null)
		{
			// Polls once per update until the locale data appears, then writes the value unless
			// the field was removed in the meantime.
			slot.StartTask(async () =>
			{
				do
				{
					await default(NextUpdate);
				}
				while (locale.Asset?.Data == null);

				if (field.IsRemoved) return;

				field.Value = string.Format(format, locale.Asset.Format(key, arguments));
			});
		}
		else
		{
			field.Value = string.Format(format, locale.Asset.Format(key, arguments));
		}
		
	}
	
	public static LocaleStringDriver DriveLocalized(this IField<string> field, string key, string format = null, params (string name, object value)[] args)
	{
		var dict = Pool.BorrowDictionary<string, object>();
		
		foreach (var arg in args)
		{
			dict.Add(arg.name, arg.value);
		}

		var result = field.DriveLocalized(key, format, dict);
		
		Pool.Return(ref dict);
		
		return result;
	}
	
	public static LocaleStringDriver DriveLocalized(this IField<string> field, string key, string format = null, Dictionary<string, object> arguments = null)
	{
		// Reuses a driver on the slot that already targets this field, so repeated calls don't
		// stack drivers.
		var drive = field.FindNearestParent<Slot>().GetComponentOrAttach<LocaleStringDriver>(l => l.Target.Target == field);
		drive.Target.Target = field;
		drive.Locale.Target = field.GetCoreLocale();
		drive.LocaleString = new LocaleString(key, format, true, true, arguments);
		
		return drive;
	}

	public static StaticLocaleProvider GetCoreLocale(this IWorldElement element)
	{
		// There is one provider per world, shared under this key, and the setup callback forces it
		// to load.
		return element.World.GetSharedComponentOrCreate("LocaleResource.Core", (StaticLocaleProvider l) =>
		{
			l.ForceLoad();
		});
	}

	public static void AssignLocaleString(this IField<string> field, LocaleString localeString)
	{
		if (localeString.isLocaleKey)
		{
			// Continuous strings get a driver with the live arguments, while others are set once
			// with arguments evaluated now.
			if (localeString.isContinuous)
			{
				field.DriveLocalized(localeString.content, localeString.format, localeString.arguments);
			}
			else
			{
				field.SetLocalized(localeString.content, localeString.format, localeString.EvaluateArguments());
			}
		}
		else
		{
			field.Value = localeString.content;
		}
	}
}
