// Stand-in for the cloud client library (SkyFrost.Base): the network nodes (relays, NAT bridges)
// the cloud lists. This client knows of none but those registered with it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum NetworkNodeType
{
	Relay,
	LNLB
}

public class NetworkNodeInfo
{
	public string NodeId { get; set; }

	public string NodeName { get; set; }

	public NetworkNodeType Type { get; set; }

	public string Address { get; set; }

	public int Port { get; set; }

	public int ProtocolVersion { get; set; }

	public string UniverseId { get; set; }

	public int UserCount { get; set; }

	public int MaxUsers { get; set; }

	public bool IsShuttingDown { get; set; }

	public bool HasCapacity => !IsShuttingDown && (MaxUsers <= 0 || UserCount < MaxUsers);

	/// <summary>
	/// When the node last reported in.
	/// </summary>
	public DateTimeOffset Timestamp { get; set; }

	/// <summary>
	/// The node's address, or null when it is not a valid IP endpoint.
	/// </summary>
	public IPEndPoint TryGetEndpoint()
	{
		return IPAddress.TryParse(Address, out IPAddress ip) ? new IPEndPoint(ip, Port) : null;
	}
}

public interface INetworkNodeManager
{
	event Action<INetworkNodeManager> AvailableNodesChanged;

	IEnumerable<NetworkNodeInfo> GetNodes(NetworkNodeType type, int protocolVersion, NodePreference preference, string universeId);
}

public class NetworkNodeManager : INetworkNodeManager
{
	private readonly List<NetworkNodeInfo> _nodes = new List<NetworkNodeInfo>();

	private readonly HashSet<string> _pokeListeners = new HashSet<string>();

	public SkyFrostInterface Cloud { get; }

	public event Action<INetworkNodeManager> AvailableNodesChanged;

	/// <summary>
	/// A node asks a listener to send a packet to an address, to open its NAT:
	/// (connection URL, target address, target port).
	/// </summary>
	public event Action<string, string, int> OnLNLPokeRequested;

	public NetworkNodeManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// Nodes of the type that speak the protocol version, in the universe; the newest reports
	/// first, or in random order for <see cref="NodePreference.Any"/>.
	/// </summary>
	public IEnumerable<NetworkNodeInfo> GetNodes(NetworkNodeType type, int protocolVersion, NodePreference preference, string universeId)
	{
		List<NetworkNodeInfo> nodes;
		lock (_nodes)
		{
			nodes = _nodes.Where((NetworkNodeInfo n) => n.Type == type && n.ProtocolVersion == protocolVersion && string.Equals(n.UniverseId ?? "", universeId ?? "", StringComparison.OrdinalIgnoreCase)).ToList();
		}
		if (preference == NodePreference.Any)
		{
			return nodes.OrderBy((NetworkNodeInfo _) => Random.Shared.Next()).ToList();
		}
		return nodes.OrderByDescending((NetworkNodeInfo n) => n.Timestamp).ToList();
	}

	/// <summary>
	/// Adds or replaces a node by id.
	/// </summary>
	public void RegisterNode(NetworkNodeInfo node)
	{
		lock (_nodes)
		{
			_nodes.RemoveAll((NetworkNodeInfo n) => n.NodeId == node.NodeId);
			_nodes.Add(node);
		}
		AvailableNodesChanged?.Invoke(this);
	}

	/// <summary>
	/// Registers a listener's connection URL for poke requests.
	/// </summary>
	public Task ListenForLNLPokeRequests(string connectionUrl)
	{
		lock (_pokeListeners)
		{
			_pokeListeners.Add(connectionUrl);
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Passes a poke request to the listener of the connection URL, if one listens.
	/// </summary>
	public void RequestPoke(string connectionUrl, string targetAddress, int targetPort)
	{
		lock (_pokeListeners)
		{
			if (!_pokeListeners.Contains(connectionUrl))
			{
				return;
			}
		}
		OnLNLPokeRequested?.Invoke(connectionUrl, targetAddress, targetPort);
	}
}
