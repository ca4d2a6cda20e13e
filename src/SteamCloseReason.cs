/*
 * Enum of eight close reasons; Undefined is zero, so it is the default.
 */
using System.Diagnostics.CodeAnalysis;
using LZ4;
using Steamworks;

namespace FenrefenEngine
{
	public enum SteamCloseReason
	{
		Undefined,
		ClosedLocally,
		ClosedRemotely,
		LocalProblem,
		ChannelMismatch,
		TransmissionError,
		ReceiveError,
		UnhandledException
	}
}
