/*
 * Validates a quantity type and builds a default unit configuration for it. An imperial
 * configuration is built only when an imperial unit is supplied.
 */
using System;
using Elements.Quantity;

namespace FenrefenEngine
{
	public class QuantityAttribute : Attribute
	{
		public readonly Type QuantityType;

		public readonly UnitConfiguration DefaultConfiguration;

		/// <summary>
		/// Stays null unless imperialUnit is non-null.
		/// </summary>
		public readonly UnitConfiguration? ImperialConfiguration;

		public QuantityAttribute(Type quantityType, string defaultUnit, string formatNumber, string? compoundSeparator = null, string[]? compoundFormatUnits = null, bool compoundOverrideNames = false, bool compoundUseLongNames = false, string? imperialUnit = null, string? imperialFormatNumber = null, string? imperialCompoundSeparator = null, string[]? imperialFormatUnits = null)
		{
			// The value-type check runs first, so a class that implements IQuantity still throws
			// here.
			if (quantityType.IsClass)
			{
				throw new ArgumentException("Unit type must be a value type");
			}
			if (!typeof(IQuantity).IsAssignableFrom(quantityType))
			{
				throw new ArgumentException("Type is not a quantity type");
			}
			QuantityType = quantityType;
			DefaultConfiguration = new UnitConfiguration(defaultUnit, formatNumber, compoundSeparator, compoundFormatUnits, compoundOverrideNames, compoundUseLongNames);
			if (imperialUnit != null)
			{
				// Always passes compoundOverrideNames as true, ignoring the caller's value. It
				// does reuse the caller's compoundUseLongNames.
				ImperialConfiguration = new UnitConfiguration(imperialUnit, imperialFormatNumber, imperialCompoundSeparator, imperialFormatUnits, compoundOverrideNames: true, compoundUseLongNames);
			}
		}
	}
}
