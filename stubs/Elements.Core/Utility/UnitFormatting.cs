// Replacement for Elements.Core: UnitFormatting, sizes written for people to read.
using System.Globalization;

namespace Elements.Core
{
	public static class UnitFormatting
	{
		private static readonly string[] ByteUnits = { "B", "KB", "MB", "GB", "TB", "PB" };

		/// <summary>
		/// The byte count in the largest unit (by 1024s) that keeps it at least 1, e.g. "1.5 MB".
		/// </summary>
		public static string FormatBytes(this long bytes, int decimals = 2)
		{
			double value = bytes;
			int unit = 0;
			while (System.Math.Abs(value) >= 1024 && unit < ByteUnits.Length - 1)
			{
				value /= 1024;
				unit++;
			}
			return value.ToString("0." + new string('#', decimals), CultureInfo.InvariantCulture) + " " + ByteUnits[unit];
		}
	}
}
