/*
 * Runs a MediaMTX server as a child process and drives it through its HTTP API client to create,
 * delete and query streaming paths. No server starts until the first API call: every public
 * operation goes through EnsureRunningClient, which starts the process once and lets concurrent
 * callers share that start through a TaskCompletionSource. When no console window is shown, the
 * server's standard output and error are redirected into the engine log. Dispose marks the
 * instance unusable and kills the process if it is still running; public operations check this
 * flag first and throw afterwards.
 */
using MediaMTX.API.Api;
using MediaMTX.API.Client;
using MediaMTX.API.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Elements.Core;
using EnumsNET;

namespace FenrefenEngine;

public class MediaMTX_Interface : IDisposable
{
	public const int API_PORT = 9997;
	public const int RTSP_PORT = 8554;
	public const int RTMP_PORT = 1935;

	private MediaMTX_Client? _client;
	private Process? _process;
	private TaskCompletionSource<MediaMTX_Client>? _clientInit;

	/// <summary>
	/// Builds the multi-line exception text from the status code, the raw body and the response's
	/// own string form.
	/// </summary>
	private static string ResultToError(IApiResponse response)
	{
		return $"StatusCode: {response.StatusCode}\n" + $"RawContent: {response.RawContent}\n" + response.ToString();
	}

	public string Folder => System.IO.Path.Combine(Engine.RuntimeDataPath, "MediaMTX");

	/// <summary>
	/// Chooses the binary by platform. On Windows the path becomes "&lt;Folder&gt;/mediamtx.exe";
	/// on Linux arm64 it is "mediamtx_arm64"; on other non-Windows hosts it is "mediamtx". Proton
	/// is only considered when running with the bootstrapper, and when it is, the .exe is chosen
	/// even on Linux.
	/// </summary>
	public string Executable
	{
		get
		{
			string path = System.IO.Path.Combine(Folder, "mediamtx");
			bool useProton = Engine.IsRunningWithBootstrapper && (Settings.GetActiveSetting<DebugSettings>()?.UseProtonForMediaMTX.Value ?? false);
			bool useWindowsExecutable = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) || useProton;
			if (useWindowsExecutable)
			{
				path = System.IO.Path.ChangeExtension(path, ".exe");
			}
			else if (RuntimeInformation.ProcessArchitecture == Architecture.Arm64)
			{
				path += "_arm64";
			}
			return path;
		}
	}

	public Engine Engine => Manager.Engine;

	public MultimediaServiceManager Manager { get; private set; }

	public bool IsDisposed { get; private set; }

	public MediaMTX_Interface(MultimediaServiceManager manager)
	{
		Manager = manager;
	}

	private void CheckDisposed()
	{
		if (IsDisposed)
		{
			throw new InvalidOperationException("MediaMTX interface has been disposed");
		}
	}

	/// <summary>
	/// Any non-OK response, including a path the server does not know, yields false, as does a path
	/// whose Online value is null.
	/// </summary>
	public async Task<bool> IsPathOnline(string pathName)
	{
		ArgumentException.ThrowIfNullOrEmpty(pathName, "pathName");
		CheckDisposed();
		IPathsGetApiResponse response = await (await EnsureRunningClient().ConfigureAwait(continueOnCapturedContext: false)).Paths.PathsGetOrDefaultAsync(pathName).ConfigureAwait(continueOnCapturedContext: false);
		if (!response.IsOk)
		{
			return false;
		}
		return ((IOk<MediaMTX.API.Model.Path>)response).Ok().Online.GetValueOrDefault();
	}

	/// <summary>
	/// Throws if the server refuses the path, with the text from ResultToError; on success it
	/// returns a MediaMTX_Path bound to this interface and the path name.
	/// </summary>
	public async Task<MediaMTX_Path> CreateVideoStreamingPath(string pathName, bool hasAudio, bool offlineStream, MediaMTX_Source source)
	{
		CheckDisposed();
		MediaMTX_Client client = await EnsureRunningClient().ConfigureAwait(continueOnCapturedContext: false);
		// Every option starts unset; only the fields assigned below are given values.
		PathConf config = new PathConf(default(Option<bool?>), default(Option<string>), default(Option<List<AlwaysAvailableTrack>>), default(Option<bool?>), default(Option<string>), default(Option<long?>), default(Option<int?>), default(Option<string>), default(Option<bool?>), default(Option<bool?>), default(Option<List<string>>), default(Option<string>), default(Option<string>), default(Option<List<string>>), default(Option<string>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<RecordFormat?>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<List<double>>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<int?>), default(Option<double?>), default(Option<int?>), default(Option<string>), default(Option<double?>), default(Option<string>), default(Option<double?>), default(Option<string>), default(Option<double?>), default(Option<int?>), default(Option<double?>), default(Option<bool?>), default(Option<bool?>), default(Option<string>), default(Option<string>), default(Option<int?>), default(Option<int?>), default(Option<int?>), default(Option<double?>), default(Option<string>), default(Option<int?>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<double?>), default(Option<bool?>), default(Option<double?>), default(Option<int?>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<bool?>), default(Option<int?>), default(Option<string>), default(Option<int?>), default(Option<bool?>), default(Option<bool?>), default(Option<string>), default(Option<RTSPRangeType?>), default(Option<RTSPTransport?>), default(Option<int?>), default(Option<List<int>>), default(Option<string>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<string>), default(Option<RTSPTransport?>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<bool?>), default(Option<string>), default(Option<string>), default(Option<string>), default(Option<string>));
		config.RtspTransport = RTSPTransport.Udp;
		config.Source = source.Name;
		// Runs after the transport and source name are set, so the source's Configure can override
		// either of them.
		source.Configure(config);
		// For an offline stream, always-available tracks are declared: an H264 video track, plus
		// an audio track when hasAudio is true.
		if (offlineStream)
		{
			config.AlwaysAvailable = true;
			config.AlwaysAvailableTracks = new List<AlwaysAvailableTrack>();
			config.AlwaysAvailableTracks.Add(new AlwaysAvailableTrack(default(Option<long?>), AlwaysAvailableTrackCodec.H264, default(Option<bool?>), default(Option<long?>)));
			if (hasAudio)
			{
				config.AlwaysAvailableTracks.Add(new AlwaysAvailableTrack(2L, AlwaysAvailableTrackCodec.MpegAudio, default(Option<bool?>), 48000L));
			}
		}
		IConfigPathsAddApiResponse resp = await client.Configuration.ConfigPathsAddAsync(config, pathName);
		if (resp.IsOk)
		{
			UniLog.Log("Created MediaMTX streaming path: " + pathName);
			return new MediaMTX_Path(this, pathName);
		}
		throw new Exception(ResultToError(resp));
	}

	public async Task DeleteVideoStreamingPath(string pathName)
	{
		CheckDisposed();
		IConfigPathsDeleteApiResponse resp = await (await EnsureRunningClient().ConfigureAwait(continueOnCapturedContext: false)).Configuration.ConfigPathsDeleteAsync(pathName).ConfigureAwait(continueOnCapturedContext: false);
		if (!resp.IsOk)
		{
			throw new Exception(ResultToError(resp));
		}
		UniLog.Log("Deleted MediaMTX streaming path: " + pathName);
	}

	private object _initLock = new object();

	/// <summary>
	/// The first check skips the lock once a client exists. Inside the lock, the check is repeated
	/// so only one caller creates _clientInit and becomes the starter; any caller that finds it
	/// already set awaits its task instead of starting a second process.
	/// </summary>
	private async ValueTask<MediaMTX_Client> EnsureRunningClient()
	{
		if (_client != null)
		{
			return _client;
		}
		CheckDisposed();
		bool shouldInit = false;
		lock (_initLock)
		{
			if (_client != null)
			{
				return _client;
			}
			if (_clientInit == null)
			{
				_clientInit = new TaskCompletionSource<MediaMTX_Client>();
				shouldInit = true;
			}
		}
		if (!shouldInit)
		{
			return await _clientInit.Task.ConfigureAwait(continueOnCapturedContext: false);
		}
		try
		{
			UniLog.Log("Starting MediaMTX server");
			string path = System.IO.Path.GetFullPath(Executable);
			ProcessStartInfo info = new ProcessStartInfo(path);
			info.WorkingDirectory = System.IO.Path.GetFullPath(Folder);
			info.UseShellExecute = false;
			// Both debug settings are read at start time; changing them later has no effect on a
			// server that is already running.
			bool showWindow = Settings.GetActiveSetting<DebugSettings>()?.ShowMediaMTXWindow.Value ?? false;
			bool useProton = Settings.GetActiveSetting<DebugSettings>()?.UseProtonForMediaMTX.Value ?? false;
			// Output is redirected only when no window is shown. With a window, the output stays
			// in the console, and the log handlers receive nothing.
			if (!showWindow)
			{
				info.CreateNoWindow = true;
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
			}
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				try
				{
					// Adds only the user-execute bit, and only when it is missing. A failure here
					// is logged, and the start is still attempted.
					UnixFileMode unixFileMode = System.IO.File.GetUnixFileMode(path);
					bool isExecutable = unixFileMode.HasAnyFlags(UnixFileMode.UserExecute);
					if (!isExecutable)
					{
						UniLog.Log("Marking " + path + " as executable");
						unixFileMode |= UnixFileMode.UserExecute;
						System.IO.File.SetUnixFileMode(path, unixFileMode);
					}
				}
				catch (Exception ex)
				{
					UniLog.Error($"Exception ensuring MediaMTX is executable on Linux:\n{ex}");
				}
			}
			// Proton on Linux launches through the bootstrapper, when one exists. A direct launch is
			// registered with the bootstrapper, when one exists, to be killed on exit.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && useProton && Engine.BootstrapperManager != null)
			{
				_process = await Engine.BootstrapperManager.StartProcess(info, true);
			}
			else
			{
				_process = Process.Start(info);
				if (_process == null)
				{
					throw new Exception("Failed to start MediaMTX");
				}
				Engine.BootstrapperManager?.KillProcessOnExit(_process.Id);
			}
			// The handlers are attached before BeginOutputReadLine and BeginErrorReadLine, so the
			// first lines are captured as well.
			_process.EnableRaisingEvents = true;
			_process.OutputDataReceived += OnOutputReceived;
			_process.ErrorDataReceived += OnErrorReceived;
			if (!showWindow)
			{
				_process.BeginOutputReadLine();
				_process.BeginErrorReadLine();
			}
			UniLog.Log("Connecting to MediaMTX");
			// Assigned before the optional config change and before SetResult, so fast-path
			// callers can obtain the client while that change is still in progress.
			MediaMTX_Client client = (_client = new MediaMTX_Client(API_PORT));
			// A visible window gets debug-level logging to stdout. If the read or the update fails, it
			// only warns.
			if (showWindow)
			{
				IConfigGlobalGetApiResponse globalConfigResp = await _client.Configuration.ConfigGlobalGetAsync();
				if (!globalConfigResp.IsOk)
				{
					UniLog.Warning("Failed to read MediaMTX config: " + globalConfigResp, stackTrace: false);
				}
				else
				{
					GlobalConf globalConfig = ((IOk<GlobalConf>)globalConfigResp).Ok();
					globalConfig.LogLevel = LogLevel.Debug;
					globalConfig.LogDestinations.Add(LogDestination.Stdout);
					IConfigGlobalSetApiResponse logLevelResp = await _client.Configuration.ConfigGlobalSetAsync(globalConfig);
					if (!logLevelResp.IsOk)
					{
						UniLog.Warning("Failed to update MediaMTX config: " + logLevelResp, stackTrace: false);
					}
				}
			}
			_clientInit.SetResult(_client);
			return client;
		}
		catch (Exception ex)
		{
			// A failed start fails the callers waiting on _clientInit, and a later call starts again.
			TaskCompletionSource<MediaMTX_Client> failedInit = _clientInit;
			// Clearing under the lock lets the next caller find _clientInit null and become the
			// new starter, while the failed source still reaches the callers already waiting on
			// it.
			lock (_initLock)
			{
				_clientInit = null;
			}
			failedInit.TrySetException(ex);
			throw;
		}
	}

	/// <summary>
	/// Each line from standard error is logged as an error prefixed with "[MediaMTX]"; standard
	/// output is handled the same way but logged at normal level.
	/// </summary>
	private void OnErrorReceived(object sender, DataReceivedEventArgs e)
	{
		UniLog.Error("[MediaMTX] " + e.Data, stackTrace: false);
	}

	private void OnOutputReceived(object sender, DataReceivedEventArgs e)
	{
		UniLog.Log("[MediaMTX] " + e.Data, stackTrace: false);
	}

	/// <summary>
	/// IsDisposed is set before the kill, so repeated calls return at once and later operations
	/// throw. A failure to kill is only logged.
	/// </summary>
	public void Dispose()
	{
		if (IsDisposed)
		{
			return;
		}
		IsDisposed = true;
		if (_process != null && !_process.HasExited)
		{
			try
			{
				UniLog.Log("Shutting down MediaMTX");
				_process.Kill();
			}
			catch (Exception ex)
			{
				UniLog.Log($"Exception shutting down MediaMTX:\n{ex}");
			}
		}
	}
}
