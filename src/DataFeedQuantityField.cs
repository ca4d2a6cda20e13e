/*
 * Sets up a clamped numeric field for a physical quantity Q, with number formatting described by
 * UnitConfiguration objects. The field can hold a default configuration and an optional imperial
 * one.
 */
using Elements.Quantity;

namespace FenrefenEngine;

/// <summary>
/// An immutable set of formatting choices, copied into readonly fields from the primary
/// constructor. Only the default unit and the number format are required; compound formatting is
/// off when the separator and units are left as null.
/// </summary>
public class UnitConfiguration(string defaultUnit, string formatNumber, string compoundSeparator = null, System.Collections.Generic.IReadOnlyList<string> compoundFormatUnits = null, bool compoundOverrideNames = false, bool compoundUseLongNames = false)
{
	public readonly string DefaultUnit = defaultUnit;

	public readonly string FormatNumber = formatNumber;

	public readonly string CompoundSeparator = compoundSeparator;

	public readonly System.Collections.Generic.IReadOnlyList<string> CompoundFormatUnits = compoundFormatUnits;

	public readonly bool CompoundOverrideNames = compoundOverrideNames;

	public readonly bool CompoundUseLongNames = compoundUseLongNames;
}
public class DataFeedQuantityField<Q, T> : DataFeedClampedValueField<T> where Q : unmanaged, IQuantity<Q>
{
	public UnitConfiguration DefaultUnitConfiguration { get; private set; }

	public UnitConfiguration ImperialUnitConfiguration { get; private set; }

	/// <summary>
	/// An imperial configuration left out is stored as null.
	/// </summary>
	public void InitUnitConfiguration(UnitConfiguration defaultConfig, UnitConfiguration imperialConfig = null)
	{
		DefaultUnitConfiguration = defaultConfig;
		ImperialUnitConfiguration = imperialConfig;
	}
}
