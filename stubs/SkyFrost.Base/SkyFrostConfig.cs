// Stand-in for the cloud client library (SkyFrost.Base): which cloud to use and how to reach it.
// The stand-in reaches none; the settings are kept for the code that reads them.
using System.Net.Http.Headers;

namespace SkyFrost.Base;

/// <summary>
/// An HTTP proxy for the cloud connection.
/// </summary>
public class ProxyConfig
{
	public string Address { get; set; }

	public string Username { get; set; }

	public string Password { get; set; }

	/// <summary>
	/// Test the proxy when connecting.
	/// </summary>
	public bool Test { get; set; }

	/// <summary>
	/// Connecting fails when the proxy test fails.
	/// </summary>
	public bool Required { get; set; }
}

public class SkyFrostConfig
{
	public PlatformProfile Platform { get; set; } = new PlatformProfile();

	public string UniverseId { get; set; }

	public ProxyConfig ProxyConfig { get; set; }

	public string UserAgentProduct { get; set; }

	public string UserAgentVersion { get; set; }

	public static SkyFrostConfig Default => new SkyFrostConfig();

	/// <summary>
	/// A copy that identifies the client with the given product name and version.
	/// </summary>
	public SkyFrostConfig WithUserAgent(string product, string version)
	{
		SkyFrostConfig copy = (SkyFrostConfig)MemberwiseClone();
		copy.UserAgentProduct = product;
		copy.UserAgentVersion = version;
		return copy;
	}

	internal ProductInfoHeaderValue BuildUserAgent()
	{
		string product = string.IsNullOrWhiteSpace(UserAgentProduct) ? Platform.Name : UserAgentProduct;
		return new ProductInfoHeaderValue(product.Replace(' ', '_'), string.IsNullOrWhiteSpace(UserAgentVersion) ? null : UserAgentVersion.Replace(' ', '_'));
	}
}
