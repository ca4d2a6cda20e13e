// Replacement for Elements.Core: UnitFormatting, sizes written for people.
using System.Globalization;

namespace Elements.Core
{
	public static class UnitFormatting
	{
		private static readonly string[] BYTE_UNITS = { "B", "KB", "MB", "GB", "TB", "PB" };

		/// <summary>
		/// The byte count in the largest unit (steps of 1024) that keeps it at 1 or more, with up to
		/// the given decimals: 1536 gives "1.5 KB".
		/// </summary>
		public static string FormatBytes(double bytes, int decimals = 1)
		{
			int unit = 0;
			while (System.Math.Abs(bytes) >= 1024.0 && unit < BYTE_UNITS.Length - 1)
			{
				bytes /= 1024.0;
				unit++;
			}
			return System.Math.Round(bytes, decimals).ToString(CultureInfo.InvariantCulture) + " " + BYTE_UNITS[unit];
		}

		public static string FormatBytes(this long bytes, int decimals = 1) => FormatBytes((double)bytes, decimals);

		public static string FormatBytes(this int bytes, int decimals = 1) => FormatBytes((double)bytes, decimals);
	}
}
