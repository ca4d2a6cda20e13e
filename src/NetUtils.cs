using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace FenrefenEngine;

/// <summary>
/// The machine's addresses that its transports listen and connect on.
/// </summary>
public static class NetUtils
{
	/// <summary>
	/// The IPv4 addresses of the network interfaces that are up, loopback excluded.
	/// </summary>
	public static IPAddress[] FilteredLocalIPs => NetworkInterface.GetAllNetworkInterfaces()
		.Where((NetworkInterface n) => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
		.SelectMany((NetworkInterface n) => n.GetIPProperties().UnicastAddresses)
		.Select((UnicastIPAddressInformation a) => a.Address)
		.Where((IPAddress a) => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
		.ToArray();
}
