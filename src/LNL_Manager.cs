/*
 * Network manager for the lnl and lnl-nat schemes: it creates hosting listeners, builds ordered
 * connection attempts for joining and sends outgoing messages to LNL peers. Its constructor
 * installs the LiteNetLib logger process-wide. SetAppId must run once before listeners or
 * connections are created, because AppId is the connection key.
 */
using LiteNetLib;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.Net;

namespace FenrefenEngine;

public class LNL_Manager : INetworkManager
{
	public string AppId { get; private set; }


	public int Priority => 0;

	public bool UsesPort => true;

	public LNLConfig Config { get; private set; }

	/// <summary>
	/// Throws on a second call, so the key cannot change after peers have used it.
	/// </summary>
	public void SetAppId(string appId)
	{
		if (AppId != null)
		{
			throw new InvalidOperationException("AppId is already set");
		}
		AppId = appId;
		Settings.GetActiveSetting<RelaySettings>();
	}

	public IConnection CreateConnection(Uri uri, World world, bool dontRoute, IPAddress bindIP)
	{
		return new LNL_Connection(AppId, uri, world, Config, dontRoute, bindIP);
	}

	/// <summary>
	/// Yields one wildcard listener plus one per filtered local IP, each only if it started. The
	/// iterator is lazy, so listeners are built as the caller enumerates. The port comes from the
	/// "lnl" entry, or is 0 when there is none.
	/// </summary>
	public IEnumerable<IListener> CreateListeners(Dictionary<string, ushort> ports, World world)
	{
		if (ports == null || !ports.TryGetValue("lnl", out var value))
		{
			value = 0;
		}
		LNL_Listener listener = new LNL_Listener(AppId, value, IPAddress.Any, world, Config);
		if (listener.IsInitialized )
		{
			yield return listener;
		}
		foreach (var localIP in NetUtils.FilteredLocalIPs)
		{
			var localListener = new LNL_Listener(AppId, value, localIP, world, Config);
			if (localListener.IsInitialized)
			{
				yield return localListener;
			}
		}
	}

	public static void GetConnectionTokens(Uri uri, out string nodeId, out string sessionId)
	{
		nodeId = uri.Host;
		sessionId = uri.Segments[1];
		if (string.IsNullOrWhiteSpace(nodeId))
		{
			nodeId = null;
		}
	}

	public LNL_Manager(LNLConfig config)
	{
		NetDebug.Logger = new LNL_Logger();
		Config = config;
	}

	public void GetSupportedSchemes(List<string> schemes)
	{
		schemes.Add("lnl-nat");
		schemes.Add("lnl");
	}

	public bool SupportsScheme(string scheme)
	{
		return scheme == "lnl" || scheme == "lnl-nat";
	}

	public List<ConnectionConstructor> GetPrioritizedConnectionConstructors(IEnumerable<Uri> uris, World world, out string expectedSessionId)
	{
		var constructors = new List<ConnectionConstructor>();
		List<Uri> uriList = new List<Uri>();
		expectedSessionId = null;
		foreach (Uri uri in uris)
		{
			if (uri.Scheme == "lnl-nat")
			{
				// When several lnl-nat URIs are given, the last one sets expectedSessionId.
				GetConnectionTokens(uri, out var _, out expectedSessionId);
			}
			if (SupportsScheme(uri.Scheme))
			{
				uriList.Add(uri);
			}
		}
		// Puts lnl before lnl-nat; List.Sort is unstable, so order within a scheme is not kept.
		uriList.Sort((Uri a, Uri b) => (a.Scheme == "lnl" && b.Scheme == "lnl-nat") ? (-1) : ((a.Scheme == "lnl-nat" && b.Scheme == "lnl") ? 1 : 0));

		void Add(Uri uri, bool dontRoute = false, IPAddress bindIP = null)
		{
			constructors.Add(new ConnectionConstructor(this, uri, () => CreateConnection(uri, world, dontRoute, bindIP)));
		}

		// Each endpoint is tried twice, routed first and then with dontRoute.
		void AddBoth(Uri uri, IPAddress bindIP)
		{
			Add(uri, false, bindIP);
			Add(uri, true, bindIP);
		}

		// Direct connection needs to load first
		foreach (var uri in uriList)
		{
			if (uri.Scheme != "lnl") continue;
			AddBoth(uri, IPAddress.Any);
		}

		// Adds an attempt per local IP for lnl URIs and one for each lnl-nat URI. For example, one
		// lnl URI, one lnl-nat URI and two local IPs give 2 + 4 + 1 = 7 constructors in total.
		foreach (var uri in uriList)
		{
			if (uri.Scheme == "lnl")
			{
				// Add connection requests for each of our local ip's
				foreach (var localIP in NetUtils.FilteredLocalIPs)
				{
					AddBoth(uri, localIP);
				}
			}
			else
			{
				Add(uri, false, IPAddress.Any);
			}
		}
		return constructors;
	}

	public void TransmitData(RawOutMessage data)
	{
		// The buffer may be longer than the data, so only the first length bytes are sent.
		byte[] buffer = data.Data.GetBuffer();
		long length = data.Data.Length;
		foreach (IConnection target in data.Targets)
		{
			NetPeer peer = (target as LNL_Peer)?.Peer ?? (target as LNL_Connection)?.Peer;
			if (peer != null)
			{
				DeliveryMethod deliveryMethod = (data.UseReliable ? DeliveryMethod.ReliableOrdered : DeliveryMethod.Sequenced);
				byte channelNumber = (byte)(data.Background ? 1u : 0u);
				// A sequenced message larger than one packet is sent reliable and unordered
				// instead; for example, a 5000-byte unreliable message takes this path.
				if (deliveryMethod == DeliveryMethod.Sequenced && peer.GetMaxSinglePacketSize(deliveryMethod) < length)
				{
					deliveryMethod = DeliveryMethod.ReliableUnordered;
				}
				peer.Send(buffer, 0, (int)length, channelNumber, deliveryMethod);
			}
		}
		// Called once after the loop, even if no target resolved to a peer.
		data.TransmissionFinished();
	}
}
