// Replacement for Elements.Quantity's compound format: a value written as several units, e.g. "5 ft 3 in".
using System.Collections.Generic;

namespace Elements.Quantity
{
	/// <summary>
	/// The units to split a value into (any order: they are used from the largest down), the number
	/// format of the last part, and how parts are named, joined and dropped.
	/// </summary>
	public sealed class CompoundFormat
	{
		public IReadOnlyList<string> Units { get; }

		public string FormatNumber { get; }

		public string Separator { get; }

		public bool UseLongNames { get; }

		public bool DiscardLastFraction { get; }

		public CompoundZeroHandling ZeroHandling { get; }

		public CompoundFormat(IReadOnlyList<string> units, string formatNumber = null, string separator = " ", bool useLongNames = false, bool discardLastFraction = false, CompoundZeroHandling zeroHandling = CompoundZeroHandling.None)
		{
			Units = units;
			FormatNumber = formatNumber;
			Separator = separator ?? " ";
			UseLongNames = useLongNames;
			DiscardLastFraction = discardLastFraction;
			ZeroHandling = zeroHandling;
		}
	}
}
