// Stand-in for the cloud client library (SkyFrost.Base): checking an HTTP proxy.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public static class WebProxyUtility
{
	/// <summary>
	/// Whether the proxy accepts connections. Only the proxy itself is contacted; the platform's
	/// servers are not.
	/// </summary>
	public static async Task<bool> TestProxy(WebProxy proxy, IPlatformProfile platform)
	{
		Uri address = proxy?.Address;
		if (address == null)
		{
			return false;
		}
		try
		{
			using TcpClient client = new TcpClient();
			Task connect = client.ConnectAsync(address.Host, address.Port);
			return await Task.WhenAny(connect, Task.Delay(TimeSpan.FromSeconds(10.0))).ConfigureAwait(false) == connect && client.Connected;
		}
		catch (SocketException)
		{
			return false;
		}
	}
}
