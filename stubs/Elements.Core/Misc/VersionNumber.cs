// Replacement for Elements.Core: VersionNumber, an app version such as 2024.3.12.1 (up to four numbers).
using System;
using System.Globalization;

namespace Elements.Core
{
	/// <summary>
	/// A version of up to four numbers, compared number by number. The default is 0.0.0.0.
	/// </summary>
	public readonly struct VersionNumber : IEquatable<VersionNumber>, IComparable<VersionNumber>
	{
		public readonly int Major;
		public readonly int Minor;
		public readonly int Build;
		public readonly int Revision;

		public VersionNumber(int major, int minor = 0, int build = 0, int revision = 0)
		{
			Major = major;
			Minor = minor;
			Build = build;
			Revision = revision;
		}

		/// <summary>Reads "1", "1.2", "1.2.3" or "1.2.3.4"; anything else throws FormatException.</summary>
		public static VersionNumber Parse(string text)
		{
			string[] parts = (text ?? throw new ArgumentNullException(nameof(text))).Trim().Split('.');
			if (parts.Length < 1 || parts.Length > 4)
			{
				throw new FormatException($"Not a version number: {text}");
			}
			int[] numbers = new int[4];
			for (int i = 0; i < parts.Length; i++)
			{
				numbers[i] = int.Parse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture);
			}
			return new VersionNumber(numbers[0], numbers[1], numbers[2], numbers[3]);
		}

		public int CompareTo(VersionNumber other)
		{
			int result = Major.CompareTo(other.Major);
			if (result == 0)
			{
				result = Minor.CompareTo(other.Minor);
			}
			if (result == 0)
			{
				result = Build.CompareTo(other.Build);
			}
			return result != 0 ? result : Revision.CompareTo(other.Revision);
		}

		public static bool operator <(VersionNumber a, VersionNumber b) => a.CompareTo(b) < 0;
		public static bool operator >(VersionNumber a, VersionNumber b) => a.CompareTo(b) > 0;
		public static bool operator <=(VersionNumber a, VersionNumber b) => a.CompareTo(b) <= 0;
		public static bool operator >=(VersionNumber a, VersionNumber b) => a.CompareTo(b) >= 0;
		public static bool operator ==(VersionNumber a, VersionNumber b) => a.CompareTo(b) == 0;
		public static bool operator !=(VersionNumber a, VersionNumber b) => a.CompareTo(b) != 0;

		public bool Equals(VersionNumber other) => this == other;

		public override bool Equals(object obj) => obj is VersionNumber other && this == other;

		public override int GetHashCode() => HashCode.Combine(Major, Minor, Build, Revision);

		public override string ToString() => $"{Major}.{Minor}.{Build}.{Revision}";
	}
}
