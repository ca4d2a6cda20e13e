// Replacement for Elements.Quantity's QuantityHelper: formats quantities in a unit and parses text with units.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Elements.Quantity
{
	public static class QuantityHelper
	{
		/// <summary>
		/// Parses the numbers in quantity text; when null, double.TryParse with the invariant culture.
		/// </summary>
		public static NumberTryParseHandler<double> CustomParser { get; set; }

		private static readonly Regex PART = new Regex(@"\G\s*([+-]?(?:\d[\d,]*\.?\d*|\.\d+)(?:[eE][+-]?\d+)?)\s*([^\d\s+\-.,][^\d\s]*(?:\s+(?:Celsius|Fahrenheit))?)?\s*", RegexOptions.Compiled);

		/// <summary>
		/// Throws ArgumentException for a name none of the quantity's units has.
		/// </summary>
		public static QuantityUnit GetUnit<Q>(string name) where Q : unmanaged, IQuantity<Q>
		{
			return TryGetUnit<Q>(name) ?? throw new ArgumentException($"{typeof(Q).Name} has no unit named {name}");
		}

		public static QuantityUnit TryGetUnit<Q>(string name) where Q : unmanaged, IQuantity<Q>
		{
			return Q.Units.FirstOrDefault(u => u.Name == name) ?? Q.Units.FirstOrDefault(u => u.Matches(name));
		}

		public static double ConvertTo<Q>(this Q value, string unit) where Q : unmanaged, IQuantity<Q> => GetUnit<Q>(unit).FromBase(value.BaseValue);

		public static Q From<Q>(double value, string unit) where Q : unmanaged, IQuantity<Q> => Q.FromBase(GetUnit<Q>(unit).ToBase(value));

		private static string FormatValue(double value, string formatNumber) => value.ToString(formatNumber, CultureInfo.InvariantCulture);

		private static string Join(string number, string unitName) => unitName.Length == 0 ? number : number + " " + unitName;

		/// <summary>
		/// The value in one unit, e.g. "1.5 m" or, with long names, "1.5 meters".
		/// </summary>
		public static string Format<Q>(this Q value, string unit, string formatNumber = null, bool longName = false) where Q : unmanaged, IQuantity<Q>
		{
			QuantityUnit u = GetUnit<Q>(unit);
			double converted = u.FromBase(value.BaseValue);
			return Join(FormatValue(converted, formatNumber), u.GetName(longName, converted));
		}

		/// <summary>
		/// The value split over the format's units from the largest down: every part but the last is
		/// whole, the last takes the rest in the format's number format (or whole when
		/// DiscardLastFraction). A value that isn't finite is written in the smallest unit.
		/// </summary>
		public static string FormatCompound<Q>(this Q value, CompoundFormat format) where Q : unmanaged, IQuantity<Q>
		{
			List<QuantityUnit> units = format.Units.Select(GetUnit<Q>).OrderByDescending(u => u.Factor).ToList();
			if (units.Count == 0)
			{
				throw new ArgumentException("Compound format has no units");
			}
			double rest = value.BaseValue - units[^1].Offset;
			if (!double.IsFinite(rest))
			{
				return Join(FormatValue(units[^1].FromBase(value.BaseValue), format.FormatNumber), units[^1].GetName(format.UseLongNames, 0));
			}
			string sign = rest < 0 ? "-" : "";
			rest = Math.Abs(rest);
			double[] amounts = new double[units.Count];
			for (int i = 0; i < units.Count; i++)
			{
				double amount = rest / units[i].Factor;
				if (i < units.Count - 1)
				{
					// A tiny tolerance keeps 59.9999999 seconds from showing as 0 minutes 60 seconds.
					amount = Math.Floor(amount + 1e-9);
				}
				else if (format.DiscardLastFraction)
				{
					amount = Math.Floor(amount + 1e-9);
				}
				amounts[i] = amount;
				rest = Math.Max(0.0, rest - amount * units[i].Factor);
			}
			int first = 0;
			int last = units.Count - 1;
			CompoundZeroHandling zeros = format.ZeroHandling;
			if (zeros is CompoundZeroHandling.Max or CompoundZeroHandling.MinMax)
			{
				while (first < last && amounts[first] == 0)
				{
					first++;
				}
			}
			if (zeros is CompoundZeroHandling.Min or CompoundZeroHandling.MinMax)
			{
				while (last > first && amounts[last] == 0)
				{
					last--;
				}
			}
			StringBuilder text = new StringBuilder(sign);
			bool any = false;
			for (int i = first; i <= last; i++)
			{
				if (zeros == CompoundZeroHandling.All && amounts[i] == 0 && (any || i < last))
				{
					continue;
				}
				if (any)
				{
					text.Append(format.Separator);
				}
				string number = i == units.Count - 1 ? FormatValue(amounts[i], format.FormatNumber) : FormatValue(amounts[i], "0");
				text.Append(Join(number, units[i].GetName(format.UseLongNames, amounts[i])));
				any = true;
			}
			return text.ToString();
		}

		private static bool TryParseNumber(string text, out double value)
		{
			if (CustomParser != null)
			{
				return CustomParser(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
			}
			return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>
		/// Reads text such as "1.5", "1.5m", "5 ft 3 in" or "1h 20min": each number takes the unit
		/// written after it, or the default unit (the base unit when null). The parts are added up.
		/// False when a number or unit can't be read.
		/// </summary>
		public static bool TryParse<Q>(string text, out Q value, string defaultUnit = null) where Q : unmanaged, IQuantity<Q>
		{
			value = default;
			if (string.IsNullOrWhiteSpace(text))
			{
				return false;
			}
			QuantityUnit fallback = defaultUnit == null ? Q.Units[0] : TryGetUnit<Q>(defaultUnit);
			if (fallback == null)
			{
				return false;
			}
			text = text.Trim();
			double total = 0.0;
			int parts = 0;
			int position = 0;
			while (position < text.Length)
			{
				Match match = PART.Match(text, position);
				if (!match.Success || match.Length == 0)
				{
					return false;
				}
				position += match.Length;
				if (!TryParseNumber(match.Groups[1].Value, out double number))
				{
					return false;
				}
				QuantityUnit unit = match.Groups[2].Success ? TryGetUnit<Q>(match.Groups[2].Value.Trim()) : fallback;
				if (unit == null)
				{
					return false;
				}
				// Offsets (temperatures) only apply to a single value, not to the parts of a sum.
				total += parts == 0 ? unit.ToBase(number) : number * unit.Factor;
				parts++;
			}
			value = Q.FromBase(total);
			return parts > 0;
		}
	}
}
