using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.Headless;

/// <summary>
/// The launch switches, with the start config's path: -config FILE.
/// </summary>
public class HeadlessLaunchOptions : LaunchOptions
{
	public string ConfigFile { get; set; }

	protected override bool ProcessArgument(string normalizedArg, string[] args, ref int index)
	{
		if (normalizedArg == "config")
		{
			ConfigFile = ReadArgument(args, ref index);
			return true;
		}
		return base.ProcessArgument(normalizedArg, args, ref index);
	}
}

/// <summary>
/// Logs the engine's initialization phases.
/// </summary>
public class LogInitProgress : IEngineInitProgress
{
	public int FixedPhaseIndex { get; private set; }

	public void SetFixedPhase(string phase)
	{
		FixedPhaseIndex++;
		UniLog.Log($"Init phase {FixedPhaseIndex}: {phase}");
	}

	public void SetSubphase(string subphase, bool alwaysShow = false)
	{
		UniLog.Log("  " + subphase);
	}

	public void EngineReady()
	{
		UniLog.Log("Engine ready");
	}
}

/// <summary>
/// Starts the engine headless, starts the worlds and joins the sessions of the start config, and
/// runs the engine's updates until Ctrl+C.
/// </summary>
public static class Program
{
	private const double UPDATE_RATE = 60.0;

	public static async Task<int> Main(string[] args)
	{
		HeadlessLaunchOptions options = new HeadlessLaunchOptions();
		options.Parse(args);
		if (options.ConfigFile == null)
		{
			Console.Error.WriteLine("Usage: FenrefenEngine.Headless -config CONFIG.json [launch switches]");
			return 1;
		}
		HeadlessConfig config;
		try
		{
			config = HeadlessConfig.Load(options.ConfigFile);
		}
		catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException || ex is System.Text.Json.JsonException)
		{
			Console.Error.WriteLine($"Can't read the start config {options.ConfigFile}: {ex.Message}");
			return 1;
		}
		Engine engine = new Engine();
		Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
		{
			e.Cancel = true;
			UniLog.Log("Stopping");
			engine.RequestShutdown();
		};
		try
		{
			await engine.Initialize(AppContext.BaseDirectory, options, new LogInitProgress());
		}
		catch (FenrefenEngineInitializationException ex)
		{
			UniLog.Error($"The engine can't start: {ex.Message} (see the wiki: {ex.WikiPage})");
			return 1;
		}
		// The machine has no sound device: the primary output's mix goes to a stand-in sink.
		HeadlessAudioSink audioSink = new HeadlessAudioSink();
		engine.AudioSystem.PrimaryOutput.Device = audioSink;
		// The worlds start as a task of the engine's own, continuing in its updates.
		engine.GlobalCoroutineManager.StartTask(() => StartWorlds(engine, config, options.ConfigFile));
		RunUpdates(engine);
		UniLog.Log($"Audio output: {audioSink.Frames} frames mixed, {audioSink.AudibleFrames} audible, peak {audioSink.Peak}");
		await SaveOnExit(engine);
		await engine.Shutdown();
		return 0;
	}

	/// <summary>
	/// Saves the worlds started with SaveOnExit over their records, the engine updating until the
	/// saves are done.
	/// </summary>
	private static async Task SaveOnExit(Engine engine)
	{
		List<World> worlds = new List<World>();
		engine.WorldManager.GetWorlds(worlds);
		Task saves = Task.WhenAll(worlds.Where((World w) => w.SaveOnExit && w.CorrespondingRecord != null).Select((World w) => Userspace.SaveWorld(w, w.CorrespondingRecord)));
		while (!saves.IsCompleted)
		{
			engine.RunUpdateLoop((float)(1.0 / UPDATE_RATE));
			await Task.Delay(TimeSpan.FromSeconds(1.0 / UPDATE_RATE));
		}
		if (saves.IsFaulted)
		{
			UniLog.Error("Saving on exit failed: " + saves.Exception);
		}
	}

	/// <summary>
	/// Runs the engine's updates at a steady rate until a shutdown is asked for.
	/// </summary>
	private static void RunUpdates(Engine engine)
	{
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0.0;
		while (!engine.ShutdownRequested)
		{
			double now = clock.Elapsed.TotalSeconds;
			engine.RunUpdateLoop((float)(now - last));
			last = now;
			double wait = 1.0 / UPDATE_RATE - (clock.Elapsed.TotalSeconds - now);
			if (wait > 0.0)
			{
				Thread.Sleep(TimeSpan.FromSeconds(wait));
			}
		}
	}

	/// <summary>
	/// Starts each world and joins each session in turn; one that fails is reported and the
	/// others still start.
	/// </summary>
	private static async Task StartWorlds(Engine engine, HeadlessConfig config, string configPath)
	{
		foreach (WorldStartupParameters parameters in config.StartWorlds)
		{
			try
			{
				WorldStartSettings settings = await parameters.GenerateStartSettings(engine.PlatformProfile);
				World world = await Userspace.OpenWorld(settings);
				// The parameters change the world's synced members: they are set in the world's own
				// update, while its session's sync thread is held.
				await world.Coroutines.StartTask(() => parameters.SetWorldParameters(world, delegate
				{
					config.Save(configPath);
					return Task.CompletedTask;
				}));
				UniLog.Log($"World started: {world.Name}");
			}
			catch (Exception ex)
			{
				UniLog.Error($"Failed to start world {parameters.SessionName ?? parameters.LoadWorldPresetName ?? parameters.LoadWorldURL}: {ex.Message}");
			}
		}
		foreach (SessionJoinParameters parameters in config.JoinSessions)
		{
			try
			{
				WorldStartSettings settings = await parameters.GenerateStartSettings(engine);
				if (settings == null)
				{
					UniLog.Warning("No session found to join: " + parameters.SessionID);
					continue;
				}
				World world = await Userspace.OpenWorld(settings);
				UniLog.Log($"Joined session: {world.Name}");
			}
			catch (Exception ex)
			{
				UniLog.Error($"Failed to join session {parameters.URL?.ToString() ?? parameters.SessionID}: {ex.Message}");
			}
		}
	}
}
