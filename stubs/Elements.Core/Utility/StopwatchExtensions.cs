// Replacement for Elements.Core: StopwatchExtensions.
using System.Diagnostics;

namespace Elements.Core
{
	public static class StopwatchExtensions
	{
		/// <summary>The time measured so far in milliseconds, with the fraction.</summary>
		public static double GetElapsedMilliseconds(this Stopwatch stopwatch) => stopwatch.Elapsed.TotalMilliseconds;
	}
}
