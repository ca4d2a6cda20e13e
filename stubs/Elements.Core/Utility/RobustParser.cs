// Replacement for Elements.Core: RobustParser, numbers parsed the same on every machine (invariant culture).
using System.Globalization;

namespace Elements.Core
{
	public static class RobustParser
	{
		public static bool TryParse(string str, out float value)
		{
			bool parsed = TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, out double result);
			value = (float)result;
			return parsed;
		}

		public static bool TryParse(string str, NumberStyles style, out double value)
		{
			return double.TryParse(str, style, CultureInfo.InvariantCulture, out value);
		}
	}
}
