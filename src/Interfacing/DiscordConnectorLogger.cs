/*
 * Adapts the Discord RPC library's ILogger to UniLog and prefixes each message with "Discord: ".
 */
using DiscordRPC.Logging;
using Elements.Core;

namespace FenrefenEngine.Interfacing
{
    public class DiscordConnectorLogger : ILogger
    {
        public LogLevel Level { get; set; }

        /// <summary>
        /// Trace messages are discarded.
        /// </summary>
        public void Trace(string message, params object[] args)
        {
        }

        public void Info(string message, params object[] args)
        {
            // The args are never applied, so only the raw message text is logged.
            UniLog.Log("Discord: " + message, false);
        }

        public void Warning(string message, params object[] args)
        {
            UniLog.Warning("Discord: " + message, false);
        }

        public void Error(string message, params object[] args)
        {
            // Errors pass true as the second argument, whereas Info and Warning pass false.
            UniLog.Error("Discord: " + message, true);
        }
    }
}
