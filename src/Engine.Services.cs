using System;
using System.Threading;
using Renderite.Shared;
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

	public NetworkManager NetworkManager { get; private set; }

	public SessionAnnouncer SessionAnnouncer { get; private set; }

	public PlatformInterface PlatformInterface { get; private set; }

	/// <summary>
	/// The renderer's latest performance figures.
	/// </summary>
	public PerformanceStats PerfStats => perfStats ??= new PerformanceStats(this);

	/// <summary>
	/// Which network nodes (relays, bridges) the engine prefers.
	/// </summary>
	public NodePreference NodePreference => Cloud?.NodePreference ?? NodePreference.Any;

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
	public int TotalStartedGatherJobs => _totalStartedGatherJobs;

	public int TotalCompletedGatherJobs => _totalCompletedGatherJobs;

	public int TotalFailedGatherJobs => _totalFailedGatherJobs;

	private int _totalStartedGatherJobs;

	private int _totalCompletedGatherJobs;

	private int _totalFailedGatherJobs;

	// The counts of the frame running; audio devices and background uploads add to them from
	// their own threads, and FinishFrameCounts moves them to the properties above.
	private int _audioReads;

	private int _emptyAudioReads;

	private int _assetUpdates;

	private int _textureUpdates;

	private int _meshUpdates;

	private int _materialUpdates;

	private int _particleUploads;

	private int _particleUploadCount;

	private int _cameraRenders;

	/// <summary>
	/// Counts a read of an audio output device; an empty read got no samples.
	/// </summary>
	internal void CountAudioRead(bool empty)
	{
		Interlocked.Increment(ref _audioReads);
		if (empty)
		{
			Interlocked.Increment(ref _emptyAudioReads);
		}
	}

	/// <summary>
	/// Counts an asset update sent to the renderer, by its kind: texture and mesh data, and the
	/// particle buffers with the particles (or trails) they hold.
	/// </summary>
	internal void CountAssetUpdate(AssetCommand command)
	{
		Interlocked.Increment(ref _assetUpdates);
		switch (command)
		{
			case SetTexture2DData:
			case SetTexture3DData:
			case SetCubemapData:
				Interlocked.Increment(ref _textureUpdates);
				break;
			case MeshUploadData:
				Interlocked.Increment(ref _meshUpdates);
				break;
			case PointRenderBufferUpload points:
				Interlocked.Increment(ref _particleUploads);
				Interlocked.Add(ref _particleUploadCount, points.count);
				break;
			case TrailRenderBufferUpload trails:
				Interlocked.Increment(ref _particleUploads);
				Interlocked.Add(ref _particleUploadCount, trails.trailsCount);
				break;
		}
	}

	/// <summary>
	/// Counts a batch of material updates sent to the renderer.
	/// </summary>
	internal void CountMaterialUpdates(MaterialsUpdateBatch batch)
	{
		Interlocked.Increment(ref _assetUpdates);
		Interlocked.Add(ref _materialUpdates, batch.materialUpdateCount);
	}

	internal void CountCameraRenders(int count)
	{
		Interlocked.Add(ref _cameraRenders, count);
	}

	internal void CountGatherJobStarted()
	{
		Interlocked.Increment(ref _totalStartedGatherJobs);
	}

	internal void CountGatherJobFinished(bool success)
	{
		if (success)
		{
			Interlocked.Increment(ref _totalCompletedGatherJobs);
		}
		else
		{
			Interlocked.Increment(ref _totalFailedGatherJobs);
		}
	}

	/// <summary>
	/// Makes the counts of the frame just finished the ones shown, and starts counting the next.
	/// </summary>
	internal void FinishFrameCounts()
	{
		AudioReads = Interlocked.Exchange(ref _audioReads, 0);
		EmptyAudioReads = Interlocked.Exchange(ref _emptyAudioReads, 0);
		AssetUpdates = Interlocked.Exchange(ref _assetUpdates, 0);
		TextureUpdates = Interlocked.Exchange(ref _textureUpdates, 0);
		MeshUpdates = Interlocked.Exchange(ref _meshUpdates, 0);
		MaterialUpdates = Interlocked.Exchange(ref _materialUpdates, 0);
		ParticleUploads = Interlocked.Exchange(ref _particleUploads, 0);
		ParticleUploadCount = Interlocked.Exchange(ref _particleUploadCount, 0);
		CameraRenders = Interlocked.Exchange(ref _cameraRenders, 0);
	}
}
