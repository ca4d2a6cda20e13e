/*
 * Handles the "tcp" scheme. It builds one listener per world, turns tcp URIs into deferred
 * connection factories, and passes outgoing messages to the TCP connections among their targets.
 * Its priority follows the PreferTCP setting, which a callback registered in the constructor keeps
 * current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class TCP_Manager : INetworkManager
{
	public bool PreferTCP { get; private set; }

	public int Priority
	{
		get
		{
			// 1000 when TCP is preferred and -1000 otherwise, so this manager's rank flips with
			// the setting.
			if (!PreferTCP)
			{
				return -1000;
			}
			return 1000;
		}
	}

	public bool UsesPort => true;

	public LNLConfig Config { get; private set; }

	public const string SCHEME = "tcp";

	public IEnumerable<IListener> CreateListeners(Dictionary<string, ushort> ports, World world)
	{
		if (ports == null || !ports.TryGetValue(SCHEME, out var value))
		{
			// A null ports map or a missing "tcp" entry gives port 0.
			value = 0;
		}
		return new SingleItemEnumerable<IListener>(new TCP_Listener(value, world, Config));
	}

	public TCP_Manager(LNLConfig config)
	{
		Config = config;
		Settings.RegisterValueChanges<RealtimeNetworkingSettings>(delegate(RealtimeNetworkingSettings s)
		{
			PreferTCP = s.PreferTCP;
		});
	}

	public List<ConnectionConstructor> GetPrioritizedConnectionConstructors(IEnumerable<Uri> uris, World world, out string expectedSessionId)
	{
		List<ConnectionConstructor> list = new List<ConnectionConstructor>();
		expectedSessionId = null;
		foreach (Uri _uri in uris)
		{
			if (SupportsScheme(_uri.Scheme))
			{
				// The factory runs later, but each iteration captures its own _uri, so each
				// constructor connects to its own address; expectedSessionId is always left null.
				list.Add(new ConnectionConstructor(this, _uri, () => new TCP_Connection(_uri, IPAddress.Any, Config)));
			}
		}
		return list;
	}

	public void GetSupportedSchemes(List<string> schemes)
	{
		schemes.Add(SCHEME);
	}

	public void SetAppId(string appId)
	{
	}

	public bool SupportsScheme(string scheme)
	{
		return scheme == SCHEME;
	}

	public void TransmitData(RawOutMessage data)
	{
		byte[] buffer = data.Data.GetBuffer();
		int count = (int)data.Data.Length;
		// TCP targets are counted first so the shared transmission data knows how many connections
		// will use it; with none, nothing is built.
		int tcpTargetCount = data.Targets.Count((IConnection t) => t is TCP_Connection);
		if (tcpTargetCount == 0)
		{
			return;
		}
		TCP_TransmissionData tCP_TransmissionData = new TCP_TransmissionData(data, tcpTargetCount, buffer, count);
		foreach (IConnection target in data.Targets)
		{
			if (target is TCP_Connection tCP_Connection)
			{
				tCP_Connection.Transmit(tCP_TransmissionData);
			}
		}
	}
}
