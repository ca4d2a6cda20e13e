// Replacement for Elements.Quantity's Distance: a length, stored in meters.
using System.Collections.Generic;

namespace Elements.Quantity
{
	public readonly struct Distance : IQuantity<Distance>
	{
		private static readonly QuantityUnit[] _units =
		{
			new QuantityUnit("m", "meter", "meters", 1.0),
			new QuantityUnit("km", "kilometer", "kilometers", 1000.0),
			new QuantityUnit("cm", "centimeter", "centimeters", 0.01),
			new QuantityUnit("mm", "millimeter", "millimeters", 0.001),
			new QuantityUnit("µm", "micrometer", "micrometers", 1e-6),
			new QuantityUnit("nm", "nanometer", "nanometers", 1e-9),
			new QuantityUnit("in", "inch", "inches", 0.0254),
			new QuantityUnit("ft", "foot", "feet", 0.3048),
			new QuantityUnit("yd", "yard", "yards", 0.9144),
			new QuantityUnit("mi", "mile", "miles", 1609.344)
		};

		public static IReadOnlyList<QuantityUnit> Units => _units;

		public double BaseValue { get; }

		public Distance(double meters)
		{
			BaseValue = meters;
		}

		public static Distance FromBase(double baseValue) => new Distance(baseValue);

		public override string ToString() => QuantityHelper.Format(this, "m");
	}
}
