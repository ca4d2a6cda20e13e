/*
 * Enum of two channels; COUNT equals 2, the number of values before it, so it can size per-channel
 * arrays.
 */
using System.Diagnostics.CodeAnalysis;
using LZ4;
using Steamworks;

namespace FenrefenEngine
{
	public enum SteamChannel
	{
		Primary,
		Background,
		COUNT
	}
}
