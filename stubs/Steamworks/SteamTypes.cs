// Stand-in for Steamworks.NET's ids and handles (CSteamID, connection, listen socket, poll group,
// screenshot and remote play session handles). Zero is the invalid value of every handle.
using System;
using System.Globalization;

namespace Steamworks;

public struct CSteamID : IEquatable<CSteamID>
{
	public static readonly CSteamID Nil = default;

	public ulong m_SteamID;

	public CSteamID(ulong steamID)
	{
		m_SteamID = steamID;
	}

	public bool Equals(CSteamID other) => m_SteamID == other.m_SteamID;

	public override bool Equals(object obj) => obj is CSteamID other && Equals(other);

	public override int GetHashCode() => m_SteamID.GetHashCode();

	public static bool operator ==(CSteamID a, CSteamID b) => a.m_SteamID == b.m_SteamID;

	public static bool operator !=(CSteamID a, CSteamID b) => a.m_SteamID != b.m_SteamID;

	public override string ToString() => m_SteamID.ToString(CultureInfo.InvariantCulture);
}

public struct HSteamNetConnection : IEquatable<HSteamNetConnection>
{
	public static readonly HSteamNetConnection Invalid = default;

	public uint m_HSteamNetConnection;

	public bool Equals(HSteamNetConnection other) => m_HSteamNetConnection == other.m_HSteamNetConnection;

	public override bool Equals(object obj) => obj is HSteamNetConnection other && Equals(other);

	public override int GetHashCode() => m_HSteamNetConnection.GetHashCode();

	public static bool operator ==(HSteamNetConnection a, HSteamNetConnection b) => a.Equals(b);

	public static bool operator !=(HSteamNetConnection a, HSteamNetConnection b) => !a.Equals(b);

	public override string ToString() => m_HSteamNetConnection.ToString(CultureInfo.InvariantCulture);
}

public struct HSteamListenSocket : IEquatable<HSteamListenSocket>
{
	public static readonly HSteamListenSocket Invalid = default;

	public uint m_HSteamListenSocket;

	public bool Equals(HSteamListenSocket other) => m_HSteamListenSocket == other.m_HSteamListenSocket;

	public override bool Equals(object obj) => obj is HSteamListenSocket other && Equals(other);

	public override int GetHashCode() => m_HSteamListenSocket.GetHashCode();

	public static bool operator ==(HSteamListenSocket a, HSteamListenSocket b) => a.Equals(b);

	public static bool operator !=(HSteamListenSocket a, HSteamListenSocket b) => !a.Equals(b);

	public override string ToString() => m_HSteamListenSocket.ToString(CultureInfo.InvariantCulture);
}

/// <summary>
/// Unlike Steamworks.NET, where this handle, ScreenshotHandle and RemotePlaySessionID_t implement
/// IEquatable with == and != operators, these stub structs define none, so comparing them with ==
/// does not compile.
/// </summary>
public struct HSteamNetPollGroup
{
	public static readonly HSteamNetPollGroup Invalid = default;

	public uint m_HSteamNetPollGroup;

	public override string ToString() => m_HSteamNetPollGroup.ToString(CultureInfo.InvariantCulture);
}

public struct ScreenshotHandle
{
	public static readonly ScreenshotHandle Invalid = default;

	public uint m_ScreenshotHandle;
}

public struct RemotePlaySessionID_t
{
	public uint m_RemotePlaySessionID;
}
