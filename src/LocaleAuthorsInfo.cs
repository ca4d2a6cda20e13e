/*
 * Outputs the referenced locale asset's author credits, or null while its data is unavailable.
 */
using System.Linq;
using Elements.Assets;

namespace FenrefenEngine;

[Category("Localization")]
public class LocaleAuthorsInfo : Component
{
	public readonly AssetRef<LocaleResource> Locale;
	public readonly RawOutput<string> CreditsString;

	protected override void OnChanges()
	{
		base.OnChanges();

		var localeResource = Locale.Asset?.Data;

		if (localeResource == null)
		{
			CreditsString.Value = null;
			return;
		}
		
		// Each entry renders as its key with its values comma-joined in parentheses.
		CreditsString.Value = string.Join(", ", localeResource.Authors
			.Select(a => $"{a.Key} ({string.Join(", ", a.Value)})"));
	}
}
