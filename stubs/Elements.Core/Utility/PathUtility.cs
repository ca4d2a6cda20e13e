// Replacement for Elements.Core: PathUtility, path parts for paths with either kind of slash.
namespace Elements.Core
{
	/// <summary>
	/// Splits paths on both '/' and '\', whatever the platform.
	/// </summary>
	public static class PathUtility
	{
		private static int LastSeparator(string path) => path.LastIndexOfAny(new[] { '/', '\\' });

		/// <summary>Everything before the last separator; empty when there is none.</summary>
		public static string GetDirectoryName(string path) => path == null ? null : path.Substring(0, System.Math.Max(0, LastSeparator(path)));

		/// <summary>Everything after the last separator.</summary>
		public static string GetFileName(string path) => path?.Substring(LastSeparator(path) + 1);
	}
}
