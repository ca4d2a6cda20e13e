/*
 * Delegate that returns a reference to the reassembly state for a Steam connection, so callers
 * change the stored struct itself rather than a copy.
 */
using Steamworks;

namespace FenrefenEngine
{
	public delegate ref ReassemblyState ReassemblyStateFetcher(HSteamNetConnection connection);
}
