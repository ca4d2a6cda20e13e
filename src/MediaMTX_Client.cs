using MediaMTX.API.Api;

namespace FenrefenEngine;

/// <summary>
/// The client of a running MediaMTX server's control API (on the given local port): its path
/// states and its configuration.
/// </summary>
public class MediaMTX_Client
{
	public readonly int Port;

	public PathsApi Paths { get; } = new PathsApi();

	public ConfigurationApi Configuration { get; } = new ConfigurationApi();

	public MediaMTX_Client(int port)
	{
		Port = port;
	}
}
