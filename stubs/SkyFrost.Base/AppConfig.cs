// Stand-in for the cloud client library (SkyFrost.Base): the application configuration and its
// networking parts, as read from the application's config file.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SkyFrost.Base;

/// <summary>
/// Where entity interfaces (progress bars, players ...) are taken from inside a universe.
/// </summary>
public enum EntityInterfacePreference
{
	Personal,
	UniverseFirst,
	FavoritesFirst
}

/// <summary>
/// An inclusive range of ports to bind in, handing out each port once until it is freed. The
/// range 0-0 (<see cref="Any"/>) leaves the choice to the operating system.
/// </summary>
public class PortRange
{
	private readonly HashSet<int> _used = new HashSet<int>();

	public static PortRange Any => new PortRange(0, 0);

	public int Min { get; set; }

	public int Max { get; set; }

	public PortRange()
	{
	}

	public PortRange(int min, int max)
	{
		Min = min;
		Max = max;
	}

	private List<int> FreePorts()
	{
		List<int> ports = new List<int>();
		lock (_used)
		{
			for (int port = Min; port <= Max; port++)
			{
				if (port == 0 || !_used.Contains(port))
				{
					ports.Add(port);
				}
			}
		}
		return ports;
	}

	private void Claim(int port)
	{
		if (port == 0)
		{
			return;
		}
		lock (_used)
		{
			_used.Add(port);
		}
	}

	/// <summary>
	/// Offers the free ports in order until one is taken; that port stays in use.
	/// </summary>
	public bool Try(Func<int, bool> bind)
	{
		foreach (int port in FreePorts())
		{
			if (bind(port))
			{
				Claim(port);
				return true;
			}
		}
		return false;
	}

	public async Task<bool> TryAsync(Func<int, Task<bool>> bind)
	{
		foreach (int port in FreePorts())
		{
			if (await bind(port).ConfigureAwait(false))
			{
				Claim(port);
				return true;
			}
		}
		return false;
	}

	public void Free(int port)
	{
		lock (_used)
		{
			_used.Remove(port);
		}
	}

	public override string ToString() => Min == Max ? Min.ToString() : $"{Min}-{Max}";
}

public class LNLConfig
{
	public PortRange Ports { get; set; }
}

public class QUICConfig
{
	public PortRange Ports { get; set; }

	/// <summary>
	/// The address others reach this machine at, announced in the listener's URLs.
	/// </summary>
	public string PublicIP { get; set; }
}

public class InputConfig
{
	public float TriggerDeadzone { get; set; }

	public float AxisDeadzone { get; set; }
}

public class AppConfig
{
	public InputConfig Inputs { get; set; }

	public LNLConfig LNLConfig { get; set; }

	public QUICConfig QUICConfig { get; set; }

	/// <summary>
	/// The sign-in methods offered; null offers all.
	/// </summary>
	public List<LoginMethods> AvailableLoginMethods { get; set; }

	public EntityInterfacePreference UniverseEntityPreference { get; set; }

	public bool DisableDesktop { get; set; }

	public bool DisableCloudHomeAutoLoad { get; set; }

	public bool DisableProtocolRegistration { get; set; }

	public bool DisablePlatformInterfaces { get; set; }

	/// <summary>
	/// Platform interfaces to start; null allows all, an empty list none.
	/// </summary>
	public List<string> AllowedPlatformInterfaces { get; set; }

	public List<string> DisallowedPlatformInterfaces { get; set; }
}
