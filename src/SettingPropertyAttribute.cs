/*
 * Attributes that attach metadata to settings members; they store values and hold no logic. The
 * base attribute carries display overrides, an optional icon, a hidden flag and an order offset.
 * It also carries the names of other fields or methods used for enabled state, visibility, nesting
 * and change notification. The derived attributes add a format string or subcategory-list details,
 * or only forward display values. AutoRegisterSetting carries no data and acts as a bare marker.
 */
using System;

namespace FenrefenEngine;

public class AutoRegisterSetting : Attribute
{
}

public class SettingIndicatorProperty : SettingPropertyAttribute
{
	public string Format { get; private set; }

	/// <summary>
	/// Only the five display arguments are forwarded, so the enabled, visibility, nesting and
	/// change-method values keep their base defaults.
	/// </summary>
	public SettingIndicatorProperty(string format = null, string nameOverride = null, string descriptionOverride = null, string iconUrl = null, bool hidden = false, long orderOffset = 0L)
		: base(nameOverride, descriptionOverride, iconUrl, hidden, orderOffset)
	{
		Format = format;
	}
}

public class SettingPropertyAttribute : Attribute
{
	public string NameOverride { get; private set; }

	public string DescriptionOverride { get; private set; }

	public Uri Icon { get; private set; }

	public bool Hidden { get; private set; }

	public long OrderOffset { get; private set; }

	public string EnabledFieldName { get; private set; }

	public string VisibilityFieldName { get; private set; }

	public bool InvertVisibility { get; private set; }

	public string NestIn { get; private set; }

	public bool AllowCircularDependencies { get; private set; }

	public string ChangedMethodName { get; private set; }

	public SettingPropertyAttribute(string nameOverride = null, string descriptionOverride = null, string iconUrl = null, bool hidden = false, long orderOffset = 0L, string enabled = null, string visibility = null, bool invertVisibility = false, string nestIn = null, bool allowCircularDependencies = false, string changedMethodName = null)
	{
		NestIn = nestIn;
		AllowCircularDependencies = allowCircularDependencies;
		ChangedMethodName = changedMethodName;
		NameOverride = nameOverride;
		DescriptionOverride = descriptionOverride;
		Hidden = hidden;
		OrderOffset = orderOffset;
		// Icon is set only when iconUrl parses as an absolute URI. An empty, relative or malformed
		// string leaves Icon null rather than throwing.
		if (!string.IsNullOrEmpty(iconUrl) && Uri.TryCreate(iconUrl, UriKind.Absolute, out Uri result))
		{
			Icon = result;
		}
		EnabledFieldName = enabled;
		VisibilityFieldName = visibility;
		InvertVisibility = invertVisibility;
	}
}

public class SettingSubcategoryListAttribute : SettingPropertyAttribute
{
	public string ItemConversionMethodName { get; private set; }

	public string SortingProperty { get; private set; }

	public string EnabledProperty { get; private set; }

	/// <summary>
	/// Forwards only the name, description and icon, so Hidden stays false and OrderOffset stays 0.
	/// </summary>
	public SettingSubcategoryListAttribute(string itemConversionMethodName, string sortingProperty = null, string enabledProperty = null, string nameOverride = null, string descriptionOverride = null, string iconUrl = null)
		: base(nameOverride, descriptionOverride, iconUrl)
	{
		ItemConversionMethodName = itemConversionMethodName;
		SortingProperty = sortingProperty;
		EnabledProperty = enabledProperty;
	}
}

public class SettingSubcategoryEnumeratorAttribute : SettingPropertyAttribute
{
	/// <summary>
	/// Hidden is passed as false, so this attribute can set only display text, the icon and
	/// ordering.
	/// </summary>
	public SettingSubcategoryEnumeratorAttribute(string nameOverride = null, string descriptionOverride = null, string iconUrl = null, long orderOffset = 0L)
		: base(nameOverride, descriptionOverride, iconUrl, hidden: false, orderOffset)
	{
	}
}
