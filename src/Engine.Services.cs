using System;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The engine's services and the figures it keeps of its own work. The services are made while
/// the engine initializes (see <see cref="Initialize"/>); those not made are null.
/// </summary>
public partial class Engine
{
	/// <summary>
	/// The names of the stages of one engine update, in the order of <see cref="UpdateStageTimes"/>.
	/// </summary>
	public static readonly string[] UpdateStageNames = new string[4] { "Coroutines", "Assets", "Worlds", "Rendering" };

	private PerformanceStats perfStats;

	/// <summary>
	/// The cloud: sign-in, contacts, records, storage and sessions.
	/// </summary>
	public EngineSkyFrostInterface Cloud { get; private set; }

	public AudioSystem AudioSystem { get; private set; }

	public NetworkManager NetworkManager { get; private set; }

	public SessionAnnouncer SessionAnnouncer { get; private set; }

	public PlatformInterface PlatformInterface { get; private set; }

	/// <summary>
	/// The configuration of the application (networking, login methods, what is turned off).
	/// </summary>
	public AppConfig Config { get; private set; }

	/// <summary>
	/// The platform the cloud is of; the configured one until the cloud is made.
	/// </summary>
	public PlatformProfile PlatformProfile { get; private set; } = SkyFrostConfig.Default.Platform;

	/// <summary>
	/// The renderer's latest performance figures.
	/// </summary>
	public PerformanceStats PerfStats => perfStats ??= new PerformanceStats(this);

	/// <summary>
	/// The universe the engine runs in, when the cloud has one.
	/// </summary>
	public Universe Universe => Cloud?.Apps.Universe;

	public bool InUniverse => Universe != null;

	public string UniverseId => Universe?.Id;

	/// <summary>
	/// Which network nodes (relays, bridges) the engine prefers.
	/// </summary>
	public NodePreference NodePreference => Cloud?.NodePreference ?? NodePreference.Any;

	/// <summary>
	/// The machine's identifier given to the cloud.
	/// </summary>
	public string UID => Cloud?.UID;

	/// <summary>
	/// The signed-in user's name, else the platform's user's, else the machine's.
	/// </summary>
	public string LocalUserName => Cloud?.CurrentUsername ?? PlatformInterface?.Username ?? Environment.UserName;

	/// <summary>
	/// The name of the application, as the locales name it.
	/// </summary>
	public string AppName => PlatformProfile?.Name ?? "Fenrefen";

	/// <summary>
	/// Where precached copies of cloud assets are kept, when they are.
	/// </summary>
	public string PrecachePath => GeneratePrecache ? System.IO.Path.Combine(CachePath, "Precache") : null;

	private int? physicalProcessorCount;

	private bool physicalProcessorCountRead;

	/// <summary>
	/// The physical cores of the processor, when the system tells them (the distinct cores of
	/// /proc/cpuinfo); null when it doesn't.
	/// </summary>
	public int? PhysicalProcessorCount
	{
		get
		{
			if (!physicalProcessorCountRead)
			{
				physicalProcessorCountRead = true;
				physicalProcessorCount = ReadPhysicalProcessorCount();
			}
			return physicalProcessorCount;
		}
	}

	private static int? ReadPhysicalProcessorCount()
	{
		try
		{
			if (!System.IO.File.Exists("/proc/cpuinfo"))
			{
				return null;
			}
			System.Collections.Generic.HashSet<string> cores = new System.Collections.Generic.HashSet<string>();
			string physicalId = "";
			foreach (string line in System.IO.File.ReadLines("/proc/cpuinfo"))
			{
				int colon = line.IndexOf(':');
				if (colon < 0)
				{
					continue;
				}
				string key = line.Substring(0, colon).Trim();
				if (key == "physical id")
				{
					physicalId = line.Substring(colon + 1).Trim();
				}
				else if (key == "core id")
				{
					cores.Add(physicalId + "/" + line.Substring(colon + 1).Trim());
				}
			}
			return cores.Count > 0 ? cores.Count : null;
		}
		catch (Exception)
		{
			return null;
		}
	}

	/// <summary>
	/// The seconds each stage of the last engine update took, by <see cref="UpdateStageNames"/>.
	/// </summary>
	public double[] UpdateStageTimes { get; } = new double[UpdateStageNames.Length];

	/// <summary>
	/// Raised when the locale data was reloaded, so the locale assets update.
	/// </summary>
	public event Action LocalesUpdated;

	/// <summary>
	/// What the renderer and the asset integration did in the last frame.
	/// </summary>
	public int AudioReads { get; internal set; }

	public int EmptyAudioReads { get; internal set; }

	public int AssetUpdates { get; internal set; }

	public int TextureUpdates { get; internal set; }

	public int TextureSliceUpdates { get; internal set; }

	public int MeshUpdates { get; internal set; }

	public int MaterialUpdates { get; internal set; }

	public int ParticleUploads { get; internal set; }

	public int ParticleUploadCount { get; internal set; }

	public int CameraRenders { get; internal set; }

	public int PortalRenders { get; internal set; }

	public int BlitRenders { get; internal set; }

	public int DesktopRenders { get; internal set; }

	/// <summary>
	/// Asset gather jobs since the engine started.
	/// </summary>
	public int TotalStartedGatherJobs { get; internal set; }

	public int TotalCompletedGatherJobs { get; internal set; }

	public int TotalFailedGatherJobs { get; internal set; }
}
