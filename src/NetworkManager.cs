/*
 * Collects several transport managers and fans work out to all of them: supported schemes,
 * connection constructors for session URIs, listeners and outgoing messages. These are LNL, QUIC
 * when the platform supports it, and TCP. The manager list is kept in descending priority order
 * and is re-sorted before the scheme, connection and listener queries, so their results come back
 * grouped by manager, highest priority first. Registration stamps each manager with a lowercase
 * app id. A static flag mirrors the realtime networking LAN setting, and static helpers rent and
 * return byte buffers from one shared pool.
 */
using Elements.Core;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.Net.Quic;

namespace FenrefenEngine;

public class NetworkManager : INetworkManagerManager
{
	/// <summary>
	/// Static, so a settings change updates the flag for every instance; it is written only by
	/// OnNetworkSettingsChange.
	/// </summary>
	public static bool DisableLAN
	{
		get;
		private set;
	}

	public readonly IPlatformProfile Profile;
	public readonly AppConfig Config;

	public LNLConfig LNLConfig
	{
		get;
		private set;
	}



	/// <summary>
	/// The largest message a peer may announce by its length prefix; a larger one fails the
	/// connection instead of allocating its buffer.
	/// </summary>
	public const int MAX_MESSAGE_SIZE = 128 * 1024 * 1024;

	/// <summary>
	/// Gets a buffer from the pool
	/// </summary>
	public static byte[] GetArray(int size)
	{
		return ByteArrayPool.GetArray(size);
	}

	/// <summary>
	/// Return a buffer to the pool
	/// </summary>
	public static void ReturnArray(RawInMessage message)
	{
		ReturnArray((byte[])message.ExtraData);
	}

	/// <summary>
	/// Return a buffer to the pool
	/// </summary>
	public static void ReturnArray(byte[] array)
	{
		ByteArrayPool.ReturnArray(array);
		array = null;
	}

	private List<INetworkManager> networkManagers = new List<INetworkManager>();

	public NetworkManager(IPlatformProfile profile, AppConfig config)
	{
		Profile = profile;
		Config = config;

		Settings.RegisterValueChanges<RealtimeNetworkingSettings>(OnNetworkSettingsChange);

		// Registration order does not fix the final order, because EnsureSorted below reorders the
		// list by Priority.
		RegisterNetworkManagerUnsafe(new LNL_Manager(Config.LNLConfig));
		if (QuicListener.IsSupported)
		{
			RegisterNetworkManagerUnsafe(new QUIC_Manager(profile, Config.QUICConfig));
		}
		else
		{
			UniLog.Warning("QUIC not supported on your system. See here to learn more:\nhttps://learn.microsoft.com/en-us/dotnet/fundamentals/networking/quic/quic-overview#platform-dependencies");
		}
		RegisterNetworkManagerUnsafe(new TCP_Manager(Config.LNLConfig));

		EnsureSorted();
	}

	private void OnNetworkSettingsChange(RealtimeNetworkingSettings settings)
	{
		DisableLAN = settings.DisableLAN.Value;
	}

	public void GetSupportedSchemes(List<string> schemes)
	{
		EnsureSorted();
		foreach(var networkManager in networkManagers)
		{
			networkManager.GetSupportedSchemes(schemes);
		}
	}

	public bool IsSupportedSessionScheme(string scheme)
	{
		// No sort first, since list order cannot change whether some manager supports the scheme.
		foreach(var networkManager in networkManagers)
		{
			if (networkManager.SupportsScheme(scheme))
			{
				return true;
			}
		}

		return false;
	}

	public void RegisterNetworkManager(INetworkManager manager)
	{
		RegisterNetworkManagerUnsafe(manager);
		EnsureSorted();
	}

	/// <summary>
	/// Adds without sorting, so callers must run EnsureSorted afterwards, as RegisterNetworkManager
	/// and the constructor do.
	/// </summary>
	private void RegisterNetworkManagerUnsafe(INetworkManager manager)
	{
		manager.SetAppId(Profile.ShortNamePrefix.ToLowerInvariant());
		networkManagers.Add(manager);
	}

	private void EnsureSorted()
	{
		// The negated comparison sorts by descending Priority: priorities 1, 3, 2 become 3, 2, 1.
		networkManagers.Sort((a, b) => -a.Priority.CompareTo(b.Priority));
	}

	public List<ConnectionConstructor> GetConnectionConstructors(IEnumerable<Uri?> uris, World world, out string? expectedSessionId)
	{
		List<ConnectionConstructor> result = [];

		EnsureSorted();

		foreach (var manager in networkManagers)
		{
			UniLog.Log($"Network manager: {manager} - priority: {manager.Priority}");
		}

		// Keeps the first non-null session id in priority order: if the top manager reports null,
		// the next manager's id is used instead.
		expectedSessionId = null;
		foreach (var networkManager in networkManagers)
		{
			var constructors = networkManager.GetPrioritizedConnectionConstructors(uris, world, out var sessionId);
			if (expectedSessionId is null)
			{
				expectedSessionId = sessionId;
			}
			foreach (var constructor in constructors)
			{
				result.Add(constructor);
			}
		}

		return result;
	}

	public List<IListener> RequestAllListeners(Dictionary<string, ushort> ports, World world)
	{
		EnsureSorted();
		List<IListener> listeners = new List<IListener>();

		foreach (var networkManager in networkManagers)
		{
			foreach (var listener in networkManager.CreateListeners(ports, world))
			{
				listeners.Add(listener);
			}
		}
		return listeners;
	}

	public void TransmitData(RawOutMessage data)
	{
		// Every manager receives this same message instance, so the count is the number of
		// registered managers and is set before any of them transmits.
		data.SetTransmissionCount(networkManagers.Count);
		foreach (var nm in networkManagers)
		{
			nm.TransmitData(data);
		}
	}

	private static readonly ArrayPool<byte> ByteArrayPool = new ArrayPool<byte>(new int[] { 16, 64, 128, 256, 512, 2048, 8192 });
}
