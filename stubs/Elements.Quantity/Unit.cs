// Replacement for Elements.Quantity's Unit: a plain number with no dimension, which fits any quantity.
using System.Collections.Generic;

namespace Elements.Quantity
{
	public readonly struct Unit : IQuantity<Unit>
	{
		private static readonly QuantityUnit[] _units =
		{
			new QuantityUnit("", "", "", 1.0),
			new QuantityUnit("%", "percent", "percent", 0.01)
		};

		public static IReadOnlyList<QuantityUnit> Units => _units;

		public double BaseValue { get; }

		public Unit(double value)
		{
			BaseValue = value;
		}

		public static Unit FromBase(double baseValue) => new Unit(baseValue);

		public override string ToString() => QuantityHelper.Format(this, "");
	}
}
