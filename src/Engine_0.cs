using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenrefenEngine;

/// <summary>
/// The engine: the worlds it runs and the work it does outside of them. It is made, then
/// <see cref="Initialize"/> sets its parts going in order, then the host calls
/// <see cref="RunUpdateLoop"/> once per frame until it calls <see cref="Shutdown"/>.
/// </summary>
public partial class Engine
{
	private readonly List<Action> postInitActions = new List<Action>();

	private readonly List<Task> shutdownTasks = new List<Task>();

	private readonly System.Diagnostics.Stopwatch updateStopwatch = new System.Diagnostics.Stopwatch();

	private bool forceAprilFools;

	private System.IO.StreamWriter logWriter;

	public static Engine Current { get; private set; }

	/// <summary>
	/// The version written into the worlds and items this engine saves.
	/// </summary>
	public static Elements.Core.VersionNumber Version { get; } = new Elements.Core.VersionNumber(2026, 8, 1, 0);

	/// <summary>
	/// The version as text, as it is told to other machines and to the external link.
	/// </summary>
	public static string VersionNumber => Version.ToString();

	public string VersionString => VersionNumber;

	/// <summary>
	/// The version of the engine that runs, as it is shown to the user.
	/// </summary>
	public string CurrentVersion => VersionString;

	/// <summary>
	/// Features the loaders look for (LoadControl.GetFeatureFlag), which all data this engine
	/// writes has.
	/// </summary>
	private static readonly string[] loadedFeatures = new string[6] { "Awwdio", "ColorManagement", "NetCore", "PhotonDust", "ProtoFlux", "TypeManagement" };

	private List<(string Feature, int Version)> featureFlags;

	/// <summary>
	/// The data features this engine writes, with their versions; saves record them, so data saved
	/// without one is loaded the way it was written before the feature. They are the features the
	/// loaders look for and those worker types upgrade by (WorkerInitializer.FeatureFlags).
	/// </summary>
	public IReadOnlyList<(string Feature, int Version)> FeatureFlags
	{
		get
		{
			if (featureFlags == null)
			{
				List<(string Feature, int Version)> flags = new List<(string Feature, int Version)>();
				foreach (string feature in loadedFeatures)
				{
					flags.Add((feature, 0));
				}
				foreach ((string Feature, int Version) flag in WorkerInitializer.FeatureFlags)
				{
					if (!flags.Exists(((string Feature, int Version) f) => f.Feature == flag.Feature))
					{
						flags.Add(flag);
					}
				}
				featureFlags = flags;
			}
			return featureFlags;
		}
	}

	public WorldManager WorldManager { get; private set; }

	/// <summary>
	/// Runs coroutines and tasks that belong to no world, in the engine's update.
	/// </summary>
	public CoroutineManager GlobalCoroutineManager { get; private set; }

	/// <summary>
	/// The folder of the program: RuntimeData and the other files shipped with it are found here.
	/// </summary>
	public string AppPath { get; private set; }

	public string RuntimeDataPath => System.IO.Path.Combine(AppPath, "RuntimeData");

	/// <summary>
	/// Where the local database keeps what must last: variables, records and local assets.
	/// </summary>
	public string DataPath { get; private set; }

	/// <summary>
	/// Where gathered assets and temporary files go; it may be emptied between runs.
	/// </summary>
	public string CachePath { get; private set; }

	public string LocalePath { get; private set; }

	public bool VerboseInit { get; private set; }

	public Platform Platform { get; private set; }

	public bool IsMobilePlatform => Platform == Platform.Android;

	public int ProcessorCount => Environment.ProcessorCount;

	/// <summary>
	/// Names this run of the engine, e.g. to the system's audio sessions.
	/// </summary>
	public Guid UniqueSessionID { get; } = Guid.NewGuid();

	/// <summary>
	/// The process at the root of the program: the bootstrapper that started the engine, if any.
	/// </summary>
	public int RootProcessID { get; private set; }

	public bool IsRunningWithBootstrapper { get; private set; }

	/// <summary>
	/// Starts the names of the shared memory the engine opens for the renderer.
	/// </summary>
	public string SharedMemoryPrefix { get; private set; }

	/// <summary>
	/// Gathered cloud assets are also kept as precache files.
	/// </summary>
	public bool GeneratePrecache { get; private set; }

	/// <summary>
	/// The first of April, or forced at launch.
	/// </summary>
	public bool IsAprilFools => forceAprilFools || (DateTime.Now.Month == 4 && DateTime.Now.Day == 1);

	/// <summary>
	/// Runs the engine's background work.
	/// </summary>
	public WorkProcessor WorkProcessor => WorkProcessor.Instance;

	public Store.LocalDB LocalDB { get; private set; }

	public AssetManager AssetManager { get; private set; }

	public InputInterface InputInterface { get; private set; }

	public RenderSystem RenderSystem { get; private set; }

	/// <summary>
	/// Told of each initialization phase; null once the engine is ready.
	/// </summary>
	public IEngineInitProgress InitProgress { get; private set; }

	public bool IsInitialized { get; private set; }

	public bool IsShuttingDown { get; private set; }

	/// <summary>
	/// Set by <see cref="RequestShutdown"/>: the host ends its update loop and shuts the engine down.
	/// </summary>
	public bool ShutdownRequested { get; private set; }

	/// <summary>
	/// The seconds the last engine update took.
	/// </summary>
	public float TotalEngineUpdateTime { get; private set; }

	/// <summary>
	/// The number of engine updates run so far.
	/// </summary>
	public long UpdateIndex { get; private set; }

	/// <summary>
	/// Raised once when the engine starts shutting down; handlers may register shutdown tasks.
	/// </summary>
	public event Action OnShutdown;

	public Engine()
	{
		Current = this;
		WorldManager = new WorldManager(this);
		GlobalCoroutineManager = new CoroutineManager(null);
		CreateAudioSystem();
	}

	partial void CreateAudioSystem();

	partial void StartAudio(LaunchOptions options, List<Task> tasks);

	partial void UpdateAudio();

	partial void StartCloud(LaunchOptions options, List<Task> tasks);

	partial void UpdateCloud();

	/// <summary>
	/// Sets the engine's parts going, in order: the local database, the asset manager, input
	/// (which picks the head output device), audio, the cloud, the network and the session
	/// announcer, the platform, the render system, then the userspace world. Each phase is
	/// told to the progress, and logged with the verbose switch. Actions queued with
	/// <see cref="RunPostInit"/> run at the end.
	/// </summary>
	private static int librariesInitialized;

	public async Task Initialize(string appPath, LaunchOptions options, IEngineInitProgress progress = null)
	{
		if (IsInitialized)
		{
			throw new InvalidOperationException("The engine is already initialized");
		}
		options = options ?? new LaunchOptions();
		InitProgress = progress;
		VerboseInit = options.VerboseInit;
		AppPath = System.IO.Path.TrimEndingDirectorySeparator(System.IO.Path.GetFullPath(appPath ?? AppContext.BaseDirectory));
		DataPath = System.IO.Path.GetFullPath(options.DataDirectory ?? System.IO.Path.Combine(AppPath, "Data"));
		CachePath = System.IO.Path.GetFullPath(options.CacheDirectory ?? System.IO.Path.Combine(AppPath, "Cache"));
		LocalePath = options.LocaleDirectory ?? System.IO.Path.Combine(AppPath, "Locale");
		Platform = DetectPlatform();
		if (options.LogsDirectory != null)
		{
			StartLogFile(options.LogsDirectory);
		}
		RootProcessID = options.BootstrapperPID ?? Environment.ProcessId;
		IsRunningWithBootstrapper = options.BootstrapperPID.HasValue;
		SharedMemoryPrefix = options.SharedMemoryPrefix ?? "Fenrefen" + UniqueSessionID.ToString("N").Substring(0, 12);
		GeneratePrecache = options.GeneratePrecache;
		forceAprilFools = options.ForceAprilFools;
		UniLog.Log($"Initializing Fenrefen Engine {VersionString} on {Platform}, {ProcessorCount} processors. App path: {AppPath}");
		UniLog.Log($"Data path: {DataPath}, cache path: {CachePath}");
		if (Interlocked.Exchange(ref librariesInitialized, 1) == 0)
		{
			// The libraries' setup is process-wide: the first engine of the process runs it.
			LibraryInitializer.Initialize(this);
		}
		SetPhase("Local Database");
		LocalDB = new Store.LocalDB(this, DataPath, CachePath);
		await LocalDB.Initialize(options.LocalDatabaseExport).ConfigureAwait(continueOnCapturedContext: false);
		UniLog.Log("Machine ID: " + LocalDB.MachineID);
		SetPhase("Asset Manager");
		AssetManager = new AssetManager(this);
		SetPhase("Input");
		InputInterface = new InputInterface(this, options.OutputDevice);
		UniLog.Log("Head output device: " + InputInterface.HeadOutputDevice);
		List<Task> audio = new List<Task>();
		StartAudio(options, audio);
		await Task.WhenAll(audio).ConfigureAwait(continueOnCapturedContext: false);
		List<Task> cloud = new List<Task>();
		StartCloud(options, cloud);
		await Task.WhenAll(cloud).ConfigureAwait(continueOnCapturedContext: false);
		SetPhase("Network");
		NetworkManager = new NetworkManager(PlatformProfile, Config);
		SessionAnnouncer = new SessionAnnouncer(this);
		await StartPlatform().ConfigureAwait(continueOnCapturedContext: false);
		SetPhase("Render System");
		RenderSystem = new RenderSystem(this);
		SetPhase("ProtoFlux");
		InitializeProtoFlux();
		SetPhase("Userspace");
		if (options.DoNotAutoLoadHome)
		{
			Userspace.DoNotAutoLoadHome = true;
		}
		Userspace.SetupUserspace(this);
		IsInitialized = true;
		foreach (Action action in postInitActions)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception in a post-initialization action:\n" + ex);
			}
		}
		postInitActions.Clear();
		UniLog.Log("Engine initialized");
		progress?.EngineReady();
		InitProgress = null;
	}

	/// <summary>
	/// Writes every log line to a new file in the folder, named after the time the engine started.
	/// </summary>
	private void StartLogFile(string folder)
	{
		System.IO.Directory.CreateDirectory(folder);
		string path = System.IO.Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss") + ".log");
		logWriter = new System.IO.StreamWriter(path, append: true)
		{
			AutoFlush = true
		};
		UniLog.OnLog += WriteLogLine;
	}

	private void WriteLogLine(string line)
	{
		lock (logWriter)
		{
			logWriter.WriteLine(line);
		}
	}

	private void SetPhase(string phase)
	{
		if (VerboseInit)
		{
			UniLog.Log("Initializing " + phase);
		}
		InitProgress?.SetFixedPhase(phase);
	}

	private static Platform DetectPlatform()
	{
		if (OperatingSystem.IsWindows())
		{
			return Platform.Windows;
		}
		if (OperatingSystem.IsAndroid())
		{
			return Platform.Android;
		}
		if (OperatingSystem.IsLinux())
		{
			return Platform.Linux;
		}
		return OperatingSystem.IsMacOS() ? Platform.OSX : Platform.Other;
	}

	/// <summary>
	/// Runs the action once the engine is initialized: now if it already is.
	/// </summary>
	public void RunPostInit(Action action)
	{
		if (IsInitialized)
		{
			action();
		}
		else
		{
			postInitActions.Add(action);
		}
	}

	/// <summary>
	/// One engine update: the engine's own coroutines, then every world's update.
	/// </summary>
	public void RunUpdateLoop(float delta)
	{
		updateStopwatch.Restart();
		GlobalCoroutineManager.Update(delta);
		AssetManager?.Update();
		if (IsInitialized)
		{
			UpdateAudio();
			UpdateCloud();
			SessionAnnouncer.Update();
			PlatformInterface?.Update();
		}
		WorldManager.RunWorldUpdates();
		RenderSystem?.FinishFrame();
		WorkProcessor.ResetProcessedCount();
		UpdateIndex++;
		TotalEngineUpdateTime = (float)updateStopwatch.Elapsed.TotalSeconds;
		if (SystemInfo is StandaloneSystemInfo standalone)
		{
			standalone.UpdateFinished(delta, TotalEngineUpdateTime);
			PerfStats.Update(standalone);
		}
	}

	/// <summary>
	/// Asks the host to end the update loop and shut the engine down.
	/// </summary>
	public void RequestShutdown()
	{
		ShutdownRequested = true;
	}

	/// <summary>
	/// A task the shutdown waits for (up to its time limit) before the engine stops.
	/// </summary>
	public void RegisterShutdownTask(Task task)
	{
		lock (shutdownTasks)
		{
			shutdownTasks.Add(task);
		}
	}

	/// <summary>
	/// Shuts the engine down: raises <see cref="OnShutdown"/>, destroys every world, waits for the
	/// shutdown tasks (at most maxWaitSeconds) and closes the local database.
	/// </summary>
	public async Task Shutdown(float maxWaitSeconds = 10f)
	{
		if (IsShuttingDown)
		{
			return;
		}
		IsShuttingDown = true;
		ShutdownRequested = true;
		UniLog.Log("Shutting down the engine");
		try
		{
			OnShutdown?.Invoke();
		}
		catch (Exception ex)
		{
			UniLog.Error("Exception in a shutdown handler:\n" + ex);
		}
		List<World> worlds = new List<World>();
		WorldManager.GetWorlds(worlds);
		foreach (World world in worlds)
		{
			world.Destroy();
		}
		Task[] tasks;
		lock (shutdownTasks)
		{
			tasks = shutdownTasks.ToArray();
		}
		Task all = Task.WhenAll(tasks);
		if (await Task.WhenAny(all, Task.Delay(TimeSpan.FromSeconds(maxWaitSeconds))).ConfigureAwait(continueOnCapturedContext: false) != all)
		{
			UniLog.Warning($"Shutdown tasks did not finish within {maxWaitSeconds} seconds");
		}
		else if (all.IsFaulted)
		{
			UniLog.Error("Exception in a shutdown task:\n" + all.Exception);
		}
		SessionAnnouncer?.Dispose();
		LocalDB?.Dispose();
		UniLog.Log("Engine shut down");
		if (logWriter != null)
		{
			UniLog.OnLog -= WriteLogLine;
			lock (logWriter)
			{
				logWriter.Dispose();
			}
		}
		if (Current == this)
		{
			Current = null;
		}
	}
}
