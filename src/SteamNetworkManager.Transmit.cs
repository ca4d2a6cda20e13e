using System;

namespace FenrefenEngine;

public partial class SteamNetworkManager
{
	/// <summary>
	/// Sends a queued message to each of its targets that is a Steam connection, then tells the
	/// message this manager is done with it (also when no target was a Steam connection).
	/// </summary>
	private unsafe void Transmit(RawOutMessage message)
	{
		// GetBuffer may be longer than the stream, so only Length bytes are sent.
		byte[] buffer = message.Data.GetBuffer();
		uint length = (uint)message.Data.Length;
		fixed (byte* data = buffer)
		{
			foreach (IConnection target in message.Targets)
			{
				(target as SteamConnection)?.Transmit((IntPtr)data, length, message.UseReliable, message.Background);
			}
		}
		message.TransmissionFinished();
	}
}
