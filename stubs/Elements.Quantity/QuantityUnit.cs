// Replacement for Elements.Quantity's unit definitions: one unit of a quantity with its names and its conversion to the base unit.
namespace Elements.Quantity
{
	/// <summary>
	/// base = value * Factor + Offset. Offset is only non-zero for temperatures.
	/// </summary>
	public sealed class QuantityUnit
	{
		public string Name { get; }

		public string LongName { get; }

		public string LongNamePlural { get; }

		public double Factor { get; }

		public double Offset { get; }

		public QuantityUnit(string name, string longName, string longNamePlural, double factor, double offset = 0.0)
		{
			Name = name;
			LongName = longName;
			LongNamePlural = longNamePlural;
			Factor = factor;
			Offset = offset;
		}

		public double ToBase(double value) => value * Factor + Offset;

		public double FromBase(double baseValue) => (baseValue - Offset) / Factor;

		public string GetName(bool longName, double value) => !longName ? Name : (value == 1.0 ? LongName : LongNamePlural);

		/// <summary>
		/// Short names match exactly, long names (singular or plural) ignoring case.
		/// </summary>
		public bool Matches(string name)
		{
			return name == Name || string.Equals(name, LongName, System.StringComparison.OrdinalIgnoreCase) || string.Equals(name, LongNamePlural, System.StringComparison.OrdinalIgnoreCase);
		}

		public override string ToString() => Name;
	}
}
