// Replacement for Elements.Core: UniLog, the engine's log (console and an optional handler).
using System;
using System.Diagnostics;

namespace Elements.Core
{
	/// <summary>
	/// Writes log lines, stamped with the time, to the console (warnings and errors to the error
	/// stream) and hands each line to OnLog when a handler is set.
	/// </summary>
	public static class UniLog
	{
		private static readonly object _lock = new object();

		/// <summary>Called with every line written (already stamped).</summary>
		public static event Action<string> OnLog;

		public static void Log(object message, bool in_background_thread = false, bool stackTrace = false) => Write("", message, stackTrace, false);

		public static void Warning(object message, bool stackTrace = false) => Write("WARNING: ", message, stackTrace, true);

		public static void Error(object message, bool stackTrace = false, bool highPriorityBacktrace = false) => Write("ERROR: ", message, stackTrace || highPriorityBacktrace, true);

		private static void Write(string prefix, object message, bool stackTrace, bool toError)
		{
			string line = $"{DateTime.Now:HH:mm:ss.fff} {prefix}{message}";
			if (stackTrace)
			{
				line += Environment.NewLine + new StackTrace(2, true);
			}
			lock (_lock)
			{
				(toError ? Console.Error : Console.Out).WriteLine(line);
			}
			OnLog?.Invoke(line);
		}
	}
}
