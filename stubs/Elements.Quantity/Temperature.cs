// Replacement for Elements.Quantity's Temperature: stored in degrees Celsius.
using System.Collections.Generic;

namespace Elements.Quantity
{
	public readonly struct Temperature : IQuantity<Temperature>
	{
		private static readonly QuantityUnit[] _units =
		{
			new QuantityUnit("°C", "degree Celsius", "degrees Celsius", 1.0),
			new QuantityUnit("K", "kelvin", "kelvins", 1.0, -273.15),
			new QuantityUnit("°F", "degree Fahrenheit", "degrees Fahrenheit", 5.0 / 9.0, -32.0 * 5.0 / 9.0)
		};

		public static IReadOnlyList<QuantityUnit> Units => _units;

		public double BaseValue { get; }

		public Temperature(double celsius)
		{
			BaseValue = celsius;
		}

		public static Temperature FromBase(double baseValue) => new Temperature(baseValue);

		public override string ToString() => QuantityHelper.Format(this, "°C");
	}
}
