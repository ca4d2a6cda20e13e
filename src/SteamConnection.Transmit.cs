using System;
using Elements.Core;
using Steamworks;

namespace FenrefenEngine;

public partial class SteamConnection
{
	/// <summary>
	/// Sends one Steam message of at most the size Steam takes, on the main link (index 0) or the
	/// background link (index 1). False when Steam refuses it; the refusal is logged.
	/// </summary>
	private bool TransmitRaw(IntPtr data, uint count, bool reliable, bool background)
	{
		HSteamNetConnection connection = connections[background ? 1 : 0];
		SteamNetworkingMessageSendFlags flags = reliable ? SteamNetworkingMessageSendFlags.k_nSteamNetworkingSend_Reliable : SteamNetworkingMessageSendFlags.k_nSteamNetworkingSend_Unreliable;
		EResult result = SteamNetworkingSockets.SendMessageToConnection(connection, data, count, (int)flags, out long _);
		if (result != EResult.k_EResultOK)
		{
			UniLog.Warning($"Failed to send {count} bytes to {remoteId} (background: {background}): {result}");
			return false;
		}
		return true;
	}
}
