using System.Globalization;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The language of the interface. Without a chosen one, the system's language is used.
/// </summary>
[AutoRegisterSetting]
[SettingCategory("UserInterface")]
[Category("Hidden")]
public class LocaleSettings : SettingComponent<LocaleSettings>
{
	/// <summary>
	/// The language used when none is chosen and the system's can't be told.
	/// </summary>
	public const string DEFAULT_LOCALE = "en";

	[SettingProperty]
	public readonly Sync<string> PrimaryInterfaceLocaleCode;

	/// <summary>
	/// The chosen language's code, else the system's.
	/// </summary>
	public string ActiveLocaleCode
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(PrimaryInterfaceLocaleCode.Value))
			{
				return PrimaryInterfaceLocaleCode.Value.Trim();
			}
			string system = CultureInfo.CurrentUICulture.Name;
			return string.IsNullOrEmpty(system) ? DEFAULT_LOCALE : system;
		}
	}

	/// <summary>
	/// The culture of the active language (for numbers and dates); the current culture when the
	/// code names none.
	/// </summary>
	public CultureInfo ActiveCulture
	{
		get
		{
			try
			{
				return CultureInfo.GetCultureInfo(ActiveLocaleCode);
			}
			catch (CultureNotFoundException)
			{
				return CultureInfo.CurrentCulture;
			}
		}
	}

	public override void ResetToDefault()
	{
		PrimaryInterfaceLocaleCode.Value = null;
	}
}
