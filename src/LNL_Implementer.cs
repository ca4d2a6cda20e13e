/*
 * Shared static helpers for the LiteNetLib transport: they recycle received packet readers, copy
 * peer statistics onto a User, pick a bridge node for NAT punchthrough and choose the network
 * update interval per platform. The static constructor sets up the shared dispose delegate and the
 * lazily created announce key. Listeners hand DisposeMethod to each RawInMessage so its reader can
 * be recycled.
 */
using LiteNetLib;
using LiteNetLib.Utils;
using System;
using System.Linq;
using System.Collections.Generic;
using SkyFrost.Base;
using Elements.Core;
namespace FenrefenEngine;

public class LNL_Implementer
{
	public const bool USE_NATIVE_SOCKETS = false;

	/// <summary>
	/// One delegate instance, assigned in the static constructor and passed with every RawInMessage
	/// the listener creates.
	/// </summary>
	internal static readonly Action<RawInMessage> DisposeMethod;

	/// <summary>
	/// Generated on first access and then reused for the rest of the process; the true argument
	/// makes the initialization thread-safe.
	/// </summary>
	public static readonly Lazy<string> SecretAnnounceKey;

	/// <summary>
	/// ExtraData must hold the NetPacketReader the message came from; because the listener turns
	/// AutoRecycle off, readers go back to the pool only through this call.
	/// </summary>
	private static void DisposeMethodInternal(RawInMessage packet)
	{
		((NetPacketReader)packet.ExtraData).Recycle();
	}

	/// <summary>
	/// On the authority it records ping, uploaded bytes, the queue length and the full peer
	/// statistics; elsewhere it records only downloaded bytes and, once, the relay name.
	/// </summary>
	public static void UpdateUserStats(NetPeer peer, LNL_Connection connection, int latency, ulong receivedBytes, User user)
	{
		if (user.World.IsAuthority)
		{
			// Channel 0 is the primary channel and channel 1 the background channel, matching how
			// TransmitData picks channels.
			int packetsCountInReliableQueue = peer.GetPacketsCountInReliableQueue(0, ordered: true);
			int packetsCountInReliableQueue2 = peer.GetPacketsCountInReliableQueue(1, ordered: true);
			user.Ping = latency;
			user.UploadedBytes = receivedBytes;
			user.QueuedMessages = packetsCountInReliableQueue;
			// Guards against dividing by zero; for example, 5 lost out of 200 sent gives a loss of
			// 0.025.
			if (peer.Statistics.PacketsSent > 0)
			{
				user.PacketLoss = (float)peer.Statistics.PacketLoss / (float)peer.Statistics.PacketsSent;
			}
			user.CommitMessageStats();
			user.SetNetworkStatistic("Protocol", "LNL");
			user.SetNetworkStatistic("PrimaryChannelQueue", packetsCountInReliableQueue);
			user.SetNetworkStatistic("BackgroundChannelQueue", packetsCountInReliableQueue2);
			user.SetNetworkStatistic("PacketsLost", peer.Statistics.PacketLoss);
			user.SetNetworkStatistic("PacketsSent", peer.Statistics.PacketsSent);
			user.SetNetworkStatistic("PacketsReceived", peer.Statistics.PacketsReceived);
			user.SetNetworkStatistic("BytesSent", peer.Statistics.BytesSent);
			user.SetNetworkStatistic("BytesReceived", peer.Statistics.BytesReceived);
			user.SetNetworkStatistic("MTU", peer.Mtu);
			user.SetNetworkStatistic("TimeSinceLastPacket", peer.TimeSinceLastPacket);
		}
		else
		{
			user.DownloadedBytes = receivedBytes;
			// The listener passes a null connection, so only client connections set RelayName, and
			// only the first time.
			if (connection != null && !user.HasNetworkStatistic("RelayName"))
			{
				user.SetNetworkStatistic("RelayName", connection.RelayName);
			}
		}
	}

	/// <summary>
	/// Keeps current if the node list still has it and it is not shutting down; otherwise it picks
	/// the node with capacity that has the newest timestamp. If no node has capacity, current is
	/// left unchanged.
	/// </summary>
	public static void UpdateBestMatchmakerNode(SkyFrostInterface cloud, ref NetworkNodeInfo current)
	{
		IEnumerable<NetworkNodeInfo> nodes = cloud.NetworkNodes.GetNodes(NetworkNodeType.LNLB, 2, cloud.NodePreference, cloud.UniverseID);
		if (current != null)
		{
			foreach (NetworkNodeInfo item in nodes)
			{
				if (item.NodeId == current.NodeId)
				{
					if (item.IsShuttingDown)
					{
						break;
					}
					return;
				}
			}
		}
		DateTimeOffset? dateTimeOffset = null;
		if (nodes.Count() == 0)
		{
			UniLog.Warning("No LNL Bridge nodes found, NAT Punchthrough will not function.");
		}
		foreach (NetworkNodeInfo node in nodes)
		{
			if (!node.HasCapacity)
			{
				continue;
			}
			// The first node with capacity seeds the comparison; later nodes replace it only when
			// their timestamp is strictly newer.
			if (!dateTimeOffset.HasValue)
			{
				dateTimeOffset = node.Timestamp;
				current = node;
			}
			else if (node.Timestamp > dateTimeOffset)
			{
				dateTimeOffset = node.Timestamp;
				current = node;
			}
		}
	}

	static LNL_Implementer()
	{
		DisposeMethod = DisposeMethodInternal;
		SecretAnnounceKey = new Lazy<string>(() => CryptoHelper.GenerateCryptoToken(32), true);
	}

	/// <summary>
	/// Milliseconds between NetManager updates: 16 on Android and 4 on every other platform.
	/// </summary>
	public static int GetUpdateTime(Platform platform)
	{
		if (platform == Platform.Android)
		{
			return 16;
		}
		return 4;
	}
}
