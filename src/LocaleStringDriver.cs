using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Drives a text field with a locale key's message in the current locale, put into Format ("{0}"
/// when empty). The message's arguments are the fixed Arguments and the current values of the
/// ArgumentSources fields; the text follows changes of any of them and of the locale.
/// </summary>
[Category(new string[] { "Localization" })]
public class LocaleStringDriver : Component
{
	public readonly FieldDrive<string> Target;

	public readonly AssetRef<LocaleResource> Locale;

	public readonly Sync<string> Key;

	public readonly Sync<string> Format;

	public readonly SyncFieldDictionary<string, string> Arguments;

	public readonly SyncRefDictionary<string, IField> ArgumentSources;

	/// <summary>
	/// Sets the key, format and fixed arguments; a field given as an argument becomes an argument
	/// source, so its later values show.
	/// </summary>
	public LocaleString LocaleString
	{
		get => new LocaleString(Key.Value, Format.Value, isLocaleKey: true);
		set
		{
			Key.Value = value.content;
			Format.Value = value.format;
			Arguments.Clear();
			ArgumentSources.Clear();
			if (value.arguments == null)
			{
				return;
			}
			foreach (KeyValuePair<string, object> argument in value.arguments)
			{
				if (argument.Value is IField source)
				{
					ArgumentSources.Add(argument.Key, source);
				}
				else
				{
					Arguments.Add(argument.Key, argument.Value?.ToString());
				}
			}
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (!Target.IsLinkValid || Locale.Asset == null)
		{
			return;
		}
		Dictionary<string, object> arguments = null;
		if (Arguments.Count > 0 || ArgumentSources.Count > 0)
		{
			arguments = new Dictionary<string, object>();
			foreach (KeyValuePair<string, string> argument in Arguments)
			{
				arguments[argument.Key] = argument.Value;
			}
			foreach (KeyValuePair<string, IField> source in (IDictionary<string, IField>)ArgumentSources)
			{
				arguments[source.Key] = source.Value?.BoxedValue?.ToString();
			}
		}
		string format = string.IsNullOrEmpty(Format.Value) ? "{0}" : Format.Value;
		string formatted = string.Format(format, Locale.Asset.Format(Key.Value, arguments));
		if (Target.Target.Value != formatted)
		{
			Target.Target.Value = formatted;
		}
	}
}
