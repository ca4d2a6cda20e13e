using System;

namespace FenrefenEngine;

/// <summary>
/// A locale asset loaded for one language: requests for different languages are separate assets.
/// </summary>
public class LocaleVariantDescriptor : OriginalVariantDescriptor<LocaleVariantDescriptor>
{
	public override Type CorrespondingAssetType => typeof(LocaleResource);

	public string LocaleCode { get; private set; }

	public LocaleVariantDescriptor(string localeCode)
	{
		LocaleCode = localeCode;
	}

	public override bool Equals(LocaleVariantDescriptor other) => base.Equals(other) && LocaleCode == other.LocaleCode;

	public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), LocaleCode);

	public override string ToString() => base.ToString() + ", Locale: " + LocaleCode;
}
