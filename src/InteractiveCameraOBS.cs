/*
 * Provides a panel that connects to OBS Studio over obs-websocket, then offers stream and record
 * toggles and shows live statistics. OnAwake creates the client, subscribes to its connection and
 * output-state events, and searches both Program Files folders for obs64.exe in the background,
 * while OnAttach shows the connect page. After Connect swaps in the connected panel,
 * OnCommonUpdate keeps starting UpdateStatuses to fetch stats off the world thread and writes the
 * cached results into the text rows and buttons. The event handlers keep _streamingState and
 * _recordingState current, and a disconnect resets them, cancels polling and shows an error page.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Threading;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.UIX;
using OBSWebsocketDotNet;
using OBSWebsocketDotNet.Communication;
using OBSWebsocketDotNet.Types;
using OBSWebsocketDotNet.Types.Events;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Hidden")]
public class InteractiveCameraOBS : LegacySwapCanvasPanel
{
	/// <summary>
	/// Created in OnAwake and set to null on destroy.
	/// </summary>
	private OBSWebsocket obs;

	public readonly SyncRef<InteractiveCameraControl> CameraControl;

	protected readonly SyncRef<TextField> _connectAddress;

	protected readonly SyncRef<TextField> _connectPassword;

	protected readonly SyncRef<Text> _status;

	protected readonly Sync<bool> _active;

	protected readonly SyncRef<Text> _streamTime;

	protected readonly SyncRef<Text> _bytesPerSec;

	protected readonly SyncRef<Text> _fps;

	protected readonly SyncRef<Text> _droppedFrames;

	protected readonly SyncRef<Button> _streamButton;

	protected readonly SyncRef<Button> _recordButton;

	/// <summary>
	/// Synced timestamp set when a recording goes from stopped to active.
	/// </summary>
	protected readonly SyncTime _recordingStarted;

	protected readonly SyncRef<Button> _launchOBSbutton;

	protected readonly SyncRef<Checkbox> _autoMirror;

	/// <summary>
	/// Path to obs64.exe found by the background search in OnAwake; while it stays null the launch
	/// button can't be enabled.
	/// </summary>
	private string obsExecutable;

	/// <summary>
	/// Null until the first process scan completes, which keeps the launch button disabled until
	/// then; true means an obs64 process was found.
	/// </summary>
	private bool? obsRunning;

	/// <summary>
	/// Starts at the default DateTime, so the first update triggers a scan at once.
	/// </summary>
	private DateTime lastOBSrunningCheck;

	/// <summary>
	/// Latest poll results read by OnCommonUpdate; null before the first poll and after a
	/// disconnect, which the display shows as zero or "---".
	/// </summary>
	private volatile OutputStatus _streamingStatus;

	private volatile RecordingStatus _recordingStatus;

	private volatile ObsStats _obsStats;

	/// <summary>
	/// A new poll starts only when this is null or completed, so at most one poll is in flight.
	/// </summary>
	private Task _updateTask;

	/// <summary>
	/// Cancelled on disconnect or destroy; replaced with a fresh source once cancelled.
	/// </summary>
	private CancellationTokenSource _updateCancellation;

	/// <summary>
	/// Any state other than STOPPED counts as active for IsStreaming and IsRecording, including
	/// STARTING and STOPPING.
	/// </summary>
	private volatile OutputState _streamingState = OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED;

	private volatile OutputState _recordingState = OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED;

	private bool _connected;

	public bool IsStreaming => _streamingState != OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED;

	public bool IsRecording => _recordingState != OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED;

	public bool IsConnected => _connected;

	protected override void OnAwake()
	{
		base.OnAwake();
		obs = new OBSWebsocket();
		// Requests OBS doesn't answer within five seconds time out.
		obs.WSTimeout = TimeSpan.FromSeconds(5.0);
		obs.Connected += Obs_Connected;
		obs.Disconnected += Obs_Disconnected;
		obs.StreamStateChanged += Obs_StreamingStateChanged;
		obs.RecordStateChanged += Obs_RecordingStateChanged;
		// The x86 Program Files folder is checked first, then the regular one; if neither has the
		// file, obsExecutable stays null.
		RunInBackground(delegate
		{
			string obsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "obs-studio\\bin\\64bit\\obs64.exe");
			if (File.Exists(obsPath))
			{
				obsExecutable = obsPath;
			}
			else
			{
				obsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "obs-studio\\bin\\64bit\\obs64.exe");
				if (File.Exists(obsPath))
				{
					obsExecutable = obsPath;
				}
			}
		});
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// Slide.None shows the first page without a transition.
		OpenConnectPage(Slide.None);
	}

	private void Obs_RecordingStateChanged(object sender, RecordStateChangedEventArgs args)
	{
		// Compares against the previous state before it is overwritten below, so only a
		// stopped-to-active change stamps the start time and later events in the same recording
		// don't reset it.
		if (_recordingState == OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED && args.OutputState.IsActive)
		{
			RunSynchronously(delegate
			{
				_recordingStarted.SetNow();
			}, false);
		}
		_recordingState = args.OutputState.State;
	}

	private void Obs_StreamingStateChanged(object sender, StreamStateChangedEventArgs args)
	{
		_streamingState = args.OutputState.State;
	}

	private void Obs_Disconnected(object sender, ObsDisconnectionInfo e)
	{
		// Teardown runs on the world thread because it writes synced fields and rebuilds the UI.
		RunSynchronously(delegate
		{
			_connected = false;
			// Clearing _active stops OnCommonUpdate from polling and refreshing the rows.
			_active.Value = false;
			_streamingStatus = null;
			_recordingStatus = null;
			_recordingState = (_streamingState = OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED);
			_updateCancellation?.Cancel();
			// Dropping the task lets OnCommonUpdate start a fresh poll after a reconnect.
			_updateTask = null;
			if (e.ObsCloseCode == ObsCloseCodes.AuthenticationFailed)
			{
				OpenErrorPage(LocaleHelper.GetLocalized(this, "CameraControl.OBS.AuthFailure"));
			}
			else
			{
				OpenErrorPage(LocaleHelper.GetLocalized(this, "CameraControl.OBS.DisconnectedPage"));
			}
		});
	}

	private void Obs_Connected(object sender, EventArgs e)
	{
		_connected = true;
		// Queries outputs already running when the connection opens; only STARTED or STOPPED can
		// be set here, intermediate states come from later events.
		_streamingState = (obs.GetStreamStatus().IsActive ? OutputState.OBS_WEBSOCKET_OUTPUT_STARTED : OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED);
		_recordingState = (obs.GetRecordStatus().IsRecording ? OutputState.OBS_WEBSOCKET_OUTPUT_STARTED : OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED);
	}

	private void OpenConnectPage(Slide slide)
	{
		UIBuilder uIBuilder = SwapPanel(slide);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		uIBuilder.VerticalLayout(4f);
		uIBuilder.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		uIBuilder.Style.PreferredHeight = 32f;
		uIBuilder.Style.MinHeight = 32f;
		uIBuilder.Text("CameraControl.OBS.IP".AsLocaleKey());
		_connectAddress.Target = uIBuilder.TextField("ws://127.0.0.1:4455");
		// Binds the address text to the named local variable, so the entered value is kept there.
		_connectAddress.Target.Text.Content.SyncWithLocalVariable("OBS.ConnectAddress");
		uIBuilder.Text("CameraControl.OBS.Password".AsLocaleKey());
		_connectPassword.Target = uIBuilder.PasswordField();
		_connectPassword.Target.Text.Content.SyncWithLocalVariable("OBS.ConnectPassword");
		// Rows are doubled for the connect button and instructions, then halved back: 32 → 64 →
		// 32.
		uIBuilder.Style.PreferredHeight *= 2f;
		uIBuilder.Style.MinHeight *= 2f;
		uIBuilder.Button("CameraControl.OBS.Connect".AsLocaleKey(), OnConnect);
		uIBuilder.Text("CameraControl.OBS.Instructions".AsLocaleKey());
		uIBuilder.Style.PreferredHeight /= 2f;
		uIBuilder.Style.MinHeight /= 2f;
		_launchOBSbutton.Target = uIBuilder.Button("CameraControl.OBS.Launch".AsLocaleKey(), OnLaunchOBS);
		// OnCommonUpdate enables it once obsExecutable is known and no obs64 process is running.
		_launchOBSbutton.Target.Enabled = false;
	}

	private void OpenErrorPage(string error)
	{
		UIBuilder uIBuilder = SwapPanel(Slide.Left);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		uIBuilder.VerticalLayout(4f);
		uIBuilder.Style.PreferredHeight = 32f;
		uIBuilder.Style.MinHeight = 32f;
		// A large flexible height lets the error text take the spare space; -1 then clears it so
		// the return button keeps its 32 height.
		uIBuilder.Style.FlexibleHeight = 100f;
		uIBuilder.Text(error);
		uIBuilder.Style.FlexibleHeight = -1f;
		uIBuilder.Button("CameraControl.OBS.ReturnToConnect".AsLocaleKey(), OnReturnToConnect);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnReturnToConnect(IButton button, ButtonEventData eventData)
	{
		OpenConnectPage(Slide.Right);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnLaunchOBS(IButton button, ButtonEventData eventData)
	{
		// Disabled at once so repeated presses don't launch several processes.
		button.Enabled = false;
		button.LabelText = LocaleHelper.GetLocalized(this, "CameraControl.OBS.Launching");
		StartTask(async delegate
		{
			// Marking OBS as running keeps OnCommonUpdate from re-enabling the button and
			// resetting its label until the next scan reports otherwise.
			obsRunning = true;
			// The process starts on a background thread; the label update returns to the world
			// first.
			await default(ToBackground);
			new Process
			{
				StartInfo = 
				{
					UseShellExecute = true,
					WorkingDirectory = PathUtility.GetDirectoryName(obsExecutable),
					FileName = obsExecutable
				}
			}.Start();
			await default(ToWorld);
			// The button may have been destroyed while the process was starting.
			if (!button.IsDestroyed)
			{
				button.LabelText = LocaleHelper.GetLocalized(this, "CameraControl.OBS.Launched");
			}
		});
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnConnect(IButton button, ButtonEventData eventData)
	{
		button.LabelText = LocaleHelper.GetLocalized(this, "CameraControl.OBS.Connecting");
		button.Enabled = false;
		try
		{
			// The call is not awaited, so the connected panel opens right away and the catch sees
			// only exceptions thrown synchronously by the call.
			obs.ConnectAsync(_connectAddress.Target.TargetString, _connectPassword.Target.TargetString);
			RunSynchronously(OpenConnectedPanel, false);
		}
		catch (Exception ex)
		{
			RunSynchronously(delegate
			{
				OpenErrorPage(LocaleHelper.GetLocalized(this, "CameraControl.OBS.UnexpectedConnectionError") + "\n" + ex.Message);
			}, false);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnStream(IButton button, ButtonEventData eventData)
	{
		if (IsConnected)
		{
			// Mirroring is applied only when toggling from stopped; toggling a running output
			// stops it and leaves mirror alone.
			if (_streamingState == OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED)
			{
				RecordOrStreamStarted();
			}
			obs.ToggleStream();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnRecord(IButton button, ButtonEventData eventData)
	{
		if (IsConnected)
		{
			if (_recordingState == OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED)
			{
				RecordOrStreamStarted();
			}
			obs.ToggleRecord();
		}
	}

	private void RecordOrStreamStarted()
	{
		// Mirror is only ever turned on here, never off.
		if (_autoMirror.Target.State.Value && CameraControl.Target != null)
		{
			CameraControl.Target.Mirror.Value = true;
		}
	}

	private void OpenConnectedPanel()
	{
		UIBuilder uIBuilder = SwapPanel(Slide.Left);
		RadiantUI_Constants.SetupDefaultStyle(uIBuilder);
		uIBuilder.VerticalLayout(4f);
		uIBuilder.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
		uIBuilder.Style.PreferredHeight = 32f;
		uIBuilder.Style.MinHeight = 32f;
		// Rows start empty; OnCommonUpdate fills them each update.
		_status.Target = uIBuilder.Text("");
		_streamTime.Target = uIBuilder.Text("");
		_bytesPerSec.Target = uIBuilder.Text("");
		_fps.Target = uIBuilder.Text("");
		_droppedFrames.Target = uIBuilder.Text("");
		uIBuilder.Style.PreferredHeight *= 2f;
		uIBuilder.Style.MinHeight *= 2f;
		_streamButton.Target = uIBuilder.Button("", OnStream);
		_recordButton.Target = uIBuilder.Button("", OnRecord);
		_autoMirror.Target = uIBuilder.Checkbox("CameraControl.OBS.AutoMirror".AsLocaleKey(), true);
		// Checkbox state bound to the AutoMirror setting in OBSSettings, default true.
		_autoMirror.Target.State.SyncWithSetting<bool, OBSSettings>("AutoMirror");
		// Setting _active lets OnCommonUpdate begin polling and filling these targets.
		_active.Value = true;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		// The launch button exists only on the connect page; the obs64 process scan is throttled
		// to once every five seconds and runs in the background.
		if (_launchOBSbutton.Target != null)
		{
			if ((DateTime.Now - lastOBSrunningCheck).TotalSeconds > 5.0)
			{
				lastOBSrunningCheck = DateTime.Now;
				RunInBackground(delegate
				{
					Process[] processesByName = Process.GetProcessesByName("obs64");
					obsRunning = processesByName.Length != 0;
				});
			}
			// Example: with obs64.exe found and the last scan finding no process, the button is
			// enabled and relabelled Launch; before the first scan it stays disabled.
			_launchOBSbutton.Target.Enabled = obsExecutable != null && obsRunning.HasValue && !obsRunning.Value;
			if (_launchOBSbutton.Target.Enabled)
			{
				_launchOBSbutton.Target.LabelText = LocaleHelper.GetLocalized(this, "CameraControl.OBS.Launch");
			}
		}
		if (_status.Target != null)
		{
			// Reflects _active rather than _connected, so it reads Connected from the moment the
			// connected panel opens.
			_status.Target.Content.Value = "<b>OBS: " + LocaleHelper.GetLocalized(this, "CameraControl.OBS." + (_active.Value ? "Connected" : "Disconnected")) + "</b>";
		}
		// Everything below writes to the connected panel's targets, which exist once _active is
		// set.
		if (!_active.Value)
		{
			return;
		}
		if (IsConnected && (_updateTask == null || _updateTask.IsCompleted))
		{
			// A cancelled source can't be reused, so a new one is made after a disconnect.
			if (_updateCancellation == null || _updateCancellation.IsCancellationRequested)
			{
				_updateCancellation = new CancellationTokenSource();
			}
			_updateTask = this.StartTask(UpdateStatuses, _updateCancellation.Token);
		}
		// Streaming takes precedence over recording for the timer; with neither active the label
		// reads Idle with zero duration.
		long durationMs = 0L;
		string statusLabel = LocaleHelper.GetLocalized(this, "CameraControl.OBS.Idle");
		if (IsStreaming)
		{
			durationMs = _streamingStatus?.Duration ?? 0;
			statusLabel = LocaleHelper.GetLocalized(this, "CameraControl.OBS.Live");
		}
		else if (IsRecording)
		{
			durationMs = _recordingStatus?.RecordingDuration ?? 0;
			statusLabel = LocaleHelper.GetLocalized(this, "CameraControl.OBS.Recording");
		}
		// Milliseconds in the general short TimeSpan format, e.g. 3723000 ms shows as "1:02:03".
		_streamTime.Target.Content.Value = statusLabel + ": " + TimeSpan.FromMilliseconds(durationMs).ToString("g", CultureInfo.CurrentCulture);
		// Bitrate and dropped frames come from the stream status even when only recording.
		_bytesPerSec.Target.Content.Value = LocaleHelper.GetLocalized(this, "CameraControl.OBS.Bitrate", null, "n", CalculateAverageBytesPerSecond(_streamingStatus));
		_fps.Target.Content.Value = LocaleHelper.GetLocalized(this, "CameraControl.OBS.FPS", null, "n", (_obsStats?.FPS ?? 0.0).ToString("F2", CultureInfo.CurrentCulture));
		_droppedFrames.Target.Content.Value = LocaleHelper.GetLocalized(this, "CameraControl.OBS.DroppedFrames", null, "n", _streamingStatus?.SkippedFrames ?? 0);
		UpdateButton(_streamButton, _streamingState, "Streaming");
		UpdateButton(_recordButton, _recordingState, "Recording");
	}

	private async Task UpdateStatuses(CancellationToken token)
	{
		// Cancellation is checked between the blocking requests, and the three results are
		// assigned together on the world thread.
		if (!token.IsCancellationRequested && IsConnected)
		{
			await default(ToBackground);
			ObsStats obsStats = obs.GetStats();
			if (token.IsCancellationRequested)
			{
				return;
			}
			RecordingStatus recordingStatus = obs.GetRecordStatus();
			if (token.IsCancellationRequested)
			{
				return;
			}
			OutputStatus outputStatus = obs.GetStreamStatus();
			await default(ToWorld);
			_obsStats = obsStats;
			_recordingStatus = recordingStatus;
			_streamingStatus = outputStatus;
		}
	}

	private string CalculateAverageBytesPerSecond(OutputStatus status)
	{
		// Returns "---" when there is no status, nothing was sent, or duration is zero.
		if (status == null || status.BytesSent == 0L || status.Duration == 0L)
		{
			return "---";
		}
		// Integer division: durations under 1000 ms give 0 and return "---". Example: 5,000,000
		// bytes over 2500 ms → 2 s → 2,500,000 per second, an average over the whole session.
		long durationSeconds = status.Duration / 1000;
		if (durationSeconds == 0L)
		{
			return "---";
		}
		return UnitFormatting.FormatBytes(status.BytesSent / durationSeconds, 2);
	}

	/// <summary>
	/// RECONNECTING shows the Start label in orange; STARTED and RECONNECTED both show Stop in
	/// green.
	/// </summary>
	private void UpdateButton(Button button, OutputState state, string label)
	{
		colorX stateColor = default(colorX);
		string key = null;
		switch (state)
		{
		case OutputState.OBS_WEBSOCKET_OUTPUT_STOPPED:
			stateColor = colorX.Red;
			key = "CameraControl.OBS." + label + ".Start";
			break;
		case OutputState.OBS_WEBSOCKET_OUTPUT_STARTING:
			stateColor = colorX.Yellow;
			key = "CameraControl.OBS." + label + ".Starting";
			break;
		case OutputState.OBS_WEBSOCKET_OUTPUT_STARTED:
		case OutputState.OBS_WEBSOCKET_OUTPUT_RECONNECTED:
			stateColor = colorX.Green;
			key = "CameraControl.OBS." + label + ".Stop";
			break;
		case OutputState.OBS_WEBSOCKET_OUTPUT_STOPPING:
			stateColor = colorX.Orange;
			key = "CameraControl.OBS." + label + ".Stopping";
			break;
		case OutputState.OBS_WEBSOCKET_OUTPUT_RECONNECTING:
			stateColor = colorX.Orange;
			key = "CameraControl.OBS." + label + ".Start";
			break;
		}
		// The state colour is blended halfway toward white.
		button.SetColors(MathX.Lerp(in stateColor, in colorX.White, 0.5f));
		button.LabelText = LocaleHelper.GetLocalized(this, key);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Without a connection the client is simply cleared; otherwise the disconnect runs in the
		// background, errors are logged, and the client is cleared afterwards.
		if (!IsConnected)
		{
			obs = null;
			return;
		}
		RunInBackground(delegate
		{
			try
			{
				_connected = false;
				// Polling is cancelled before disconnecting so any running poll stops at its next
				// check.
				_updateCancellation.Cancel();
				obs.Disconnect();
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception disconnecting OBS:\n" + DebugManager.PreprocessException(ex), stackTrace: true);
			}
			obs = null;
		});
	}
}
