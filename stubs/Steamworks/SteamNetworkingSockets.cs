// Stand-in for Steamworks.NET's SteamNetworkingSockets and the structs and enums the engine's
// Steam transport uses. With no Steam client nothing can be created: every create call returns an
// invalid handle and every call on a handle answers as for an unknown handle.
using System;

namespace Steamworks;

public enum ESteamNetworkingConfigDataType
{
	k_ESteamNetworkingConfigInt32
}

public enum ESteamNetworkingConfigValue
{
	k_ESteamNetworkingConfig_TimeoutInitial,
	k_ESteamNetworkingConfig_TimeoutConnected,
	k_ESteamNetworkingConfig_SendBufferSize,
	k_ESteamNetworkingConfig_SendRateMin,
	k_ESteamNetworkingConfig_SendRateMax
}

public enum ESteamNetworkingConnectionState
{
	k_ESteamNetworkingConnectionState_None,
	k_ESteamNetworkingConnectionState_Connecting,
	k_ESteamNetworkingConnectionState_FindingRoute,
	k_ESteamNetworkingConnectionState_Connected,
	k_ESteamNetworkingConnectionState_ClosedByPeer,
	k_ESteamNetworkingConnectionState_ProblemDetectedLocally
}

[Flags]
public enum SteamNetworkingMessageSendFlags
{
	k_nSteamNetworkingSend_Unreliable = 0,
	k_nSteamNetworkingSend_Reliable = 8
}

/// <summary>
/// The outcome of a Steam call (the values the engine tells apart).
/// </summary>
public enum EResult
{
	k_EResultOK = 1,
	k_EResultInvalidParam = 8
}

public struct SteamNetworkingConfigValue_t
{
	public struct _ValueUnion
	{
		public int m_int32;
	}

	public ESteamNetworkingConfigValue m_eValue;

	public ESteamNetworkingConfigDataType m_eDataType;

	public _ValueUnion m_val;
}

/// <summary>
/// Who is at the end of a connection; here always a Steam user, by 64-bit id.
/// </summary>
public struct SteamNetworkingIdentity
{
	private ulong _steamID64;

	public void SetSteamID64(ulong steamID)
	{
		_steamID64 = steamID;
	}

	public CSteamID GetSteamID() => new CSteamID(_steamID64);
}

public struct SteamNetConnectionInfo_t
{
	public SteamNetworkingIdentity m_identityRemote;

	public HSteamListenSocket m_hListenSocket;

	public ESteamNetworkingConnectionState m_eState;

	public int m_eEndReason;

	public string m_szEndDebug;
}

public struct SteamNetConnectionStatusChangedCallback_t
{
	public HSteamNetConnection m_hConn;

	public SteamNetConnectionInfo_t m_info;

	public ESteamNetworkingConnectionState m_eOldState;
}

public struct SteamNetConnectionRealTimeStatus_t
{
	public ESteamNetworkingConnectionState m_eState;

	public int m_nPing;

	public float m_flConnectionQualityLocal;

	public float m_flConnectionQualityRemote;

	public float m_flOutPacketsPerSec;

	public float m_flInPacketsPerSec;

	public int m_nSendRateBytesPerSecond;

	public int m_cbPendingUnreliable;

	public int m_cbPendingReliable;
}

public struct SteamNetConnectionRealTimeLaneStatus_t
{
	public int m_cbPendingUnreliable;

	public int m_cbPendingReliable;
}

/// <summary>
/// A received message as laid out in unmanaged memory; ReceiveMessagesOnPollGroup hands out
/// pointers to these.
/// </summary>
public struct SteamNetworkingMessage_t
{
	public IntPtr m_pData;

	public int m_cbSize;

	public HSteamNetConnection m_conn;

	public SteamNetworkingIdentity m_identityPeer;

	public int m_nFlags;

	/// <summary>
	/// Gives a received message back. The stand-in never hands any out, so none can be owed.
	/// </summary>
	public static void Release(IntPtr message)
	{
		if (message != IntPtr.Zero)
		{
			throw new ArgumentException("Not a message received from SteamNetworkingSockets", nameof(message));
		}
	}
}

public static class SteamNetworkingSockets
{
	/// <summary>
	/// The local identity is only known to a signed-in client, so this fails.
	/// </summary>
	public static bool GetIdentity(out SteamNetworkingIdentity identity)
	{
		identity = default;
		return false;
	}

	public static HSteamListenSocket CreateListenSocketP2P(int localVirtualPort, int options, SteamNetworkingConfigValue_t[] config) => HSteamListenSocket.Invalid;

	public static HSteamNetConnection ConnectP2P(ref SteamNetworkingIdentity identityRemote, int remoteVirtualPort, int options, SteamNetworkingConfigValue_t[] config) => HSteamNetConnection.Invalid;

	public static HSteamNetPollGroup CreatePollGroup() => HSteamNetPollGroup.Invalid;

	public static bool DestroyPollGroup(HSteamNetPollGroup pollGroup) => false;

	/// <summary>
	/// -1, the answer for a poll group that does not exist.
	/// </summary>
	public static int ReceiveMessagesOnPollGroup(HSteamNetPollGroup pollGroup, IntPtr[] messages, int maxMessages) => -1;

	/// <summary>
	/// Queues data on a connection; no handle is ever valid here, so the answer is always invalid
	/// parameter, as for a connection that does not exist.
	/// </summary>
	public static EResult SendMessageToConnection(HSteamNetConnection connection, IntPtr data, uint size, int sendFlags, out long messageNumber)
	{
		messageNumber = 0;
		return EResult.k_EResultInvalidParam;
	}

	public static bool AcceptConnection(HSteamNetConnection connection) => false;

	public static bool SetConnectionPollGroup(HSteamNetConnection connection, HSteamNetPollGroup pollGroup) => false;

	public static bool CloseConnection(HSteamNetConnection peer, int reason, string debug, bool bEnableLinger) => false;

	public static bool CloseListenSocket(HSteamListenSocket socket) => false;

	public static bool GetConnectionRealTimeStatus(HSteamNetConnection connection, ref SteamNetConnectionRealTimeStatus_t status, int lanes, ref SteamNetConnectionRealTimeLaneStatus_t laneStatus) => false;
}
