// Stand-in for DiscordRPC's logging interface: what a Discord rich presence client reports its
// log through, and the levels it logs at.
namespace DiscordRPC.Logging;

public enum LogLevel
{
	Trace = 1,
	Info = 2,
	Warning = 3,
	Error = 4,
	None = 256
}

/// <summary>
/// Messages below Level are not meant to be logged. Messages may carry format arguments.
/// </summary>
public interface ILogger
{
	LogLevel Level { get; set; }

	void Trace(string message, params object[] args);

	void Info(string message, params object[] args);

	void Warning(string message, params object[] args);

	void Error(string message, params object[] args);
}
