// Replacement for Elements.Quantity's Time: a duration, stored in seconds.
using System.Collections.Generic;

namespace Elements.Quantity
{
	public readonly struct Time : IQuantity<Time>
	{
		private static readonly QuantityUnit[] _units =
		{
			new QuantityUnit("s", "second", "seconds", 1.0),
			new QuantityUnit("ms", "millisecond", "milliseconds", 0.001),
			new QuantityUnit("min", "minute", "minutes", 60.0),
			new QuantityUnit("h", "hour", "hours", 3600.0),
			new QuantityUnit("d", "day", "days", 86400.0)
		};

		/// <summary>
		/// Hours, minutes and whole seconds, e.g. "1h 5min 3s"; zero hours and minutes in front are
		/// left out.
		/// </summary>
		public static readonly CompoundFormat HourMinuteSecond = new CompoundFormat(new[] { "h", "min", "s" }, "0", discardLastFraction: true, zeroHandling: CompoundZeroHandling.Max);

		public static IReadOnlyList<QuantityUnit> Units => _units;

		public double BaseValue { get; }

		public Time(double seconds)
		{
			BaseValue = seconds;
		}

		public static Time FromBase(double baseValue) => new Time(baseValue);

		public override string ToString() => QuantityHelper.Format(this, "s");
	}
}
