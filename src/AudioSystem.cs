/*
 * Runs the engine's audio stack: it builds an audio simulator with a primary and a streaming
 * device output, starts a thread loop that drives the simulator, and keeps the chosen input and
 * output devices in step with user settings. Platform drivers register devices through
 * RegisterAudioInput and RegisterAudioOutput. Each registration, settings change or system-default
 * change re-runs a selection that matches preferred device IDs against registered ones and falls
 * back to the system default. The selected output driver calls back into RenderAudio, which asks
 * the simulator to render and blocks until RenderFinished. Each render begins by draining queued
 * pre-render tasks and then calling AudioUpdate listeners. Initialize must run before any other
 * member, because the simulator, the outputs and the thread loop are created there.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Awwdio;
using Elements.Assets;
using Elements.Core;
using EnumsNET;
using PooledList = System.Collections.Generic.List<System.Action>;

namespace FenrefenEngine;

public class AudioSystem
{
    public const string AWWDIO_FLAG = "Awwdio";
    public const int DEFAULT_SAMPLE_RATE = 48000; // this is only RECOMMENDED setting, it varies from system to system and we will use what the system uses!
    /// <summary>
    /// Created and started in Initialize. Its own dropped-frame count is added to
    /// _droppedAudioFrames in DroppedAudioFrames, and Supress is set on it once a device driver
    /// takes over calling RenderAudio.
    /// </summary>
    private Awwdio.AudioThreadLoopUpdater audioThreadLoop;
    /// <summary>
    /// Counts renders that Simulator.TryRenderAudio refused inside RenderAudio.
    /// </summary>
    private int _droppedAudioFrames;
    /// <summary>
    /// Cached rate, so the reciprocal is recomputed only when the simulator's rate changes; for
    /// 48000 Hz, _invSampleRate becomes about 2.083e-5.
    /// </summary>
    private int _lastSampleRate;
    private double _invSampleRate;
    /// <summary>
    /// These settings snapshots are stored by the change callbacks and stay null until the first
    /// callback, which is why the property getters below fall back to fixed defaults.
    /// </summary>
    private AudioInputDeviceSettings? _inputDevice;
    private AudioOutputDeviceSettings? _outputDevice;
    private AudioVolumeSettings? _volumeSetting;
    private AudioAccessibilitySettings? _accessibilitySetting;
    private AudioInputFilteringSettings? _inputSetting;
    /// <summary>
    /// Holds one slot per AudioTypeGroup value. It is indexed by casting the loop index to the
    /// enum, so it relies on the enum values running from zero without gaps.
    /// </summary>
    private float[] computedGroupVolumes;
    /// <summary>
    /// Holds at most one function, because RegisterAudioRefresh throws on a second registration.
    /// </summary>
    private Action? _audioRefreshFunction;
    /// <summary>
    /// When non-null, this replaces the preference-based default input index and stops
    /// UpdateDefaultAudioInput from changing the selection.
    /// </summary>
    private int? _audioInputOverrideIndex;
    public Engine Engine { get; private set; }
    public AudioSimulator Simulator { get; private set; }
    public AudioDeviceOutput PrimaryOutput { get; private set; }
    public AudioDeviceOutput StreamingOutput { get; private set; }
    public OVRLipSyncInterface OVRLipSync { get; private set; }
    public bool IsMuted { get; set; } = false;
    public int SampleRate => Simulator.SampleRate;
    public double InvSampleRate => _invSampleRate;
    public int SimulationFrameSize => Simulator.FrameSize;
    // DSP time that's going to be used in the next Simulate call
    public double DSPTime => Simulator.DSP_Time;
    public double DeltaDSPTime => Simulator.DeltaTime;
    public int AudioInputCount => AudioInputs.Count;
    public int AudioOutputCount => AudioOutputs.Count;
    public int DroppedAudioFrames => audioThreadLoop.DroppedAudioFrames + _droppedAudioFrames;
    /// <summary>
    /// These driver statistics return -1 when the output's device is absent or is not an
    /// AudioOutputDriver.
    /// </summary>
    public int AvailableSamples => (PrimaryOutput.Device as AudioOutputDriver)?.AvailablePlaybackSamples ?? -1;
    public int BufferUnderruns => (PrimaryOutput.Device as AudioOutputDriver)?.BufferUnderruns ?? -1;
    public int OutputSampleRate => (PrimaryOutput.Device as AudioOutputDriver)?.OutputSampleRate ?? -1;
    public double AverageReadRate => (PrimaryOutput.Device as AudioOutputDriver)?.AverageReadRate ?? -1;
    public double AverageWriteRate => (PrimaryOutput.Device as AudioOutputDriver)?.AverageWriteRate ?? -1;
    public int StreamingAvailableSamples => (StreamingOutput.Device as AudioOutputDriver)?.AvailablePlaybackSamples ?? -1;
    public int StreamingBufferUnderruns => (StreamingOutput.Device as AudioOutputDriver)?.BufferUnderruns ?? -1;
    /// <summary>
    /// Replaced in OnPerformanceChanged by the driver quantum multiplied by the OutputBufferSize
    /// setting.
    /// </summary>
    public int OutputFrameSize { get; private set; } = 4096;
    /// <summary>
    /// The accessors lock the same list that Simulator_RenderStarted enumerates under a lock, so
    /// subscribing from another thread cannot change the list while listeners are being called.
    /// </summary>
    public event Action? AudioUpdate
    {
        add
        {
            lock (_audioUpdateListeners)
                _audioUpdateListeners.Add(value);
        }
        remove
        {
            lock (_audioUpdateListeners)
                _audioUpdateListeners.Remove(value);
        }
    }
    private PooledList? _audioUpdateListeners = new PooledList();
    /// <summary>
    /// RenderAudio waits on this signal and RenderFinished sets it. It starts unsignaled and resets
    /// automatically, so each wait consumes exactly one completion.
    /// </summary>
    private AutoResetEvent _renderSignal = new AutoResetEvent(false);
    /// <summary>
    /// Any thread may enqueue here, and the queue is drained in Simulator_RenderStarted before the
    /// listeners run.
    /// </summary>
    private ConcurrentQueue<Action> _preRenderTasks = new();

    /// <summary>
    /// Registration order fixes each device's index, and the index fields below and the public
    /// index properties refer to these positions.
    /// </summary>
    public List<AudioInput> AudioInputs { get; private set; } = new List<AudioInput>();
    public List<AudioOutputDriver> AudioOutputs { get; private set; } = new List<AudioOutputDriver>();

    /// <summary>
    /// The getter reads the stored snapshot and falls back to 0 when it is null. The setter writes
    /// only to the settings store, so the getter shows the new value once OnAccessibilityChanged
    /// receives the updated component.
    /// </summary>
    public float WhisperAttenuationVolume
    {
        get => _accessibilitySetting?.WhisperVolume.Value ?? 0;
        set => Settings.UpdateActiveSetting<AudioAccessibilitySettings >(s => s.WhisperVolume.Value = value);
    }

    /// <summary>
    /// The input-filtering properties follow the same pattern: they read the last received
    /// snapshot, return a fixed default (0.1 here) before one arrives, and write through Settings.
    /// </summary>
    public float NormalizationThreshold
    {
        get => _inputSetting?.NormalizationThreshold ?? 0.1f;
        set => Settings.UpdateActiveSetting<AudioInputFilteringSettings >(s => s.NormalizationThreshold.Value = value);
    }

    public float NoiseGateThreshold
    {
        get => _inputSetting?.NoiseGateThreshold ?? 0.0f;
        set => Settings.UpdateActiveSetting<AudioInputFilteringSettings >(s => s.NoiseGateThreshold.Value = value);
    }

    public float NoiseGateAttack
    {
        get => _inputSetting?.NoiseGateAttack ?? 0.0f;
        set => Settings.UpdateActiveSetting<AudioInputFilteringSettings >(s => s.NoiseGateAttack.Value = value);
    }

    public float NoiseGateHold
    {
        get => _inputSetting?.NoiseGateHold ?? 0.0f;
        set => Settings.UpdateActiveSetting<AudioInputFilteringSettings >(s => s.NoiseGateHold.Value = value);
    }

    public float NoiseGateRelease
    {
        get => _inputSetting?.NoiseGateRelease ?? 0.0f;
        set => Settings.UpdateActiveSetting<AudioInputFilteringSettings >(s => s.NoiseGateRelease.Value = value);
    }

    public bool VoiceNormalization
    {
        // Until settings arrive, voice normalization and noise suppression both report true.
        get => _inputSetting?.UseVoiceNormalization ?? true;
        set => Settings.UpdateActiveSetting<AudioInputFilteringSettings >(s => s.UseVoiceNormalization.Value = value);
    }

    public bool NoiseSupression
    {
        get => _inputSetting?.UseNoiseSuppression ?? true;
        set => Settings.UpdateActiveSetting<AudioInputFilteringSettings >(s => s.UseNoiseSuppression.Value = value);
    }

    /// <summary>
    /// Update sample rate when changed
    /// </summary>
    private void UpdateSampleRate()
    {
        // Skipping the division when the rate is unchanged lets Update call this every frame at
        // little cost.
        if (_lastSampleRate != SampleRate)
        {
            _invSampleRate = 1.0 / SampleRate;
            _lastSampleRate = SampleRate;
        }
    }

    /// <summary>
    /// The simulator and both outputs are created before the settings callbacks are registered,
    /// because OnPerformanceChanged and UpdateDefaultAudioOutput use them.
    /// </summary>
    internal async Task Initialize(Engine engine, LaunchOptions options)
    {
        Engine = engine;
        engine.OnShutdown += Engine_OnShutdown;

        Simulator = new AudioSimulator(DEFAULT_SAMPLE_RATE, 1024, 64);
        PrimaryOutput = new AudioDeviceOutput(Simulator);
        StreamingOutput = new AudioDeviceOutput(Simulator);

        Simulator.RenderStarted += Simulator_RenderStarted;

        // The array is sized from the count of AudioTypeGroup values.
        computedGroupVolumes = new float[Enum.GetValues(typeof(AudioTypeGroup)).Length];

        Settings.RegisterValueChanges<AudioInputDeviceSettings>(OnAudioInputDeviceChanged);
        Settings.RegisterValueChanges<AudioOutputDeviceSettings>(OnAudioOutputDeviceChanged);

        Settings.RegisterComponentChanges<AudioVolumeSettings>(OnVolumeChanged);
        Settings.RegisterComponentChanges<AudioAccessibilitySettings>(OnAccessibilityChanged);
        Settings.RegisterComponentChanges<AudioInputFilteringSettings>(OnInputChanged);
        Settings.RegisterValueChanges<AudioPerformanceSettings>(OnPerformanceChanged);
        Settings.GetActiveSetting<VoiceSettings>();

        // A headless session initializes no platform drivers. On Linux, or when alternate audio is
        // forced, SoundFlow is used; on Windows the CSCore input driver is used; in every
        // non-headless case the system input driver is registered.
        if(engine.InputInterface.HeadOutputDevice != Renderite.Shared.HeadOutputDevice.Headless)
        {
            if(engine.Platform == Platform.Linux || options.ForceAlternateAudio)
            {
                UniLog.Log("Initializing SoundFlow Audio Driver");
                SoundFlowAudioDriver.Initialize(Engine.InputInterface);
            }
            else if(engine.Platform == Platform.Windows)
            {
                UniLog.Log("Initializing CSCore Audio Input Driver");
                CSCoreAudioInputDriver.Initialize(Engine.InputInterface);
            }

            SystemAudioInputDriver.Register(Engine.InputInterface);
        }

        audioThreadLoop = new AudioThreadLoopUpdater(Simulator);
        audioThreadLoop.StartThread();

        // The inverse rate is set before the lip-sync interface is built, and that interface
        // receives the simulator's current rate and frame size.
        UpdateSampleRate();
        OVRLipSync = new OVRLipSyncInterface(SampleRate, SimulationFrameSize);
    }

    private void Engine_OnShutdown()
    {
        // The thread loop is stopped before the drivers and the simulator is disposed last. Any
        // exception is logged and not rethrown, so shutdown continues for other subscribers.
        try
        {
            UniLog.Log("Shutting down audio system");
            audioThreadLoop.StopThread();
            (PrimaryOutput.Device as AudioOutputDriver)?.Stop();
            (StreamingOutput.Device as AudioOutputDriver)?.Stop();
            Simulator.Dispose();
        }
        catch (Exception e)
        {
            UniLog.Error("Exception when shutting down audio system:\n" + e);
        }
    }

    /// <summary>
    /// Call this once per engine update. It recomputes the group volumes and refreshes the cached
    /// inverse sample rate.
    /// </summary>
    public void Update()
    {
        UpdateGlobalVolumes();
        UpdateSampleRate();
    }

    private void OnVolumeChanged(AudioVolumeSettings setting)
    {
        _volumeSetting = setting;
    }

    private void OnAccessibilityChanged(AudioAccessibilitySettings setting)
    {
        _accessibilitySetting = setting;
    }

    private void OnInputChanged(AudioInputFilteringSettings setting)
    {
        _inputSetting = setting;
    }

    private void OnAudioInputDeviceChanged(AudioInputDeviceSettings setting)
    {
        _inputDevice = setting;
        UpdateDefaultAudioInput();
    }

    private void OnAudioOutputDeviceChanged(AudioOutputDeviceSettings setting)
    {
        _outputDevice = setting;
        UpdateDefaultAudioOutput();
    }

    private void OnPerformanceChanged(AudioPerformanceSettings setting)
    {
        // Both outputs may still lack a device, so the 1024 fallback quantum applies. With a
        // quantum of 1024, 4 simulation frames per buffer and an output buffer size of 4, the
        // simulation frame size is 1024/4 = 256 (integer division) and OutputFrameSize is 4096.
        var aod = PrimaryOutput?.Device as AudioOutputDriver;
        var saod = StreamingOutput?.Device as AudioOutputDriver;

        var quanta = aod?.Quantum ?? 1024;
        var frameSize = quanta / (int)setting.SimulationFramesPerBuffer.Value;
        var outputFrame = quanta * (int)setting.OutputBufferSize.Value;
        Simulator.SetMaxActiveOutputs(setting.MaxVoices.Value);
        Simulator.SetFrameSize(frameSize);
        OutputFrameSize = outputFrame;
        // The drivers are told about the change only after OutputFrameSize is updated, so they
        // read the new size.
        aod?.FrameSizeChanged();
        saod?.FrameSizeChanged();
        UniLog.Log($"Awwdio configuration. SimulationFrameSize: {frameSize}, OutputBufferSize: {setting.OutputBufferSize.Value} MaxVoices: {setting.MaxVoices.Value}");
    }

    public event Action? GlobalVolumesChanged;
    /// <summary>
    /// Passing true for changed makes the method raise GlobalVolumesChanged even when no group
    /// volume moved, as long as volume settings have been received.
    /// </summary>
    private void UpdateGlobalVolumes(bool changed = false)
    {
        // Without volume settings, the primary output is set to volume 0, every group volume is
        // zeroed, and no event is raised.
        if (_volumeSetting == null)
        {
            // settings not ready, do not render!
            if (PrimaryOutput != null)
                PrimaryOutput.Volume = 0;

            Array.Clear(computedGroupVolumes, 0, computedGroupVolumes.Length);
            return;
        }

        if (PrimaryOutput != null)
            PrimaryOutput.Volume = _volumeSetting.ActualMasterVolume;

        // If no world is focused, the voice-message and whisper attenuation is skipped.
        var world = Engine.WorldManager?.FocusedWorld;
        // loop over all the groups
        for (int i = 0; i < computedGroupVolumes.Length; i++)
        {
            var group = (AudioTypeGroup)i;
            var outVolume = _volumeSetting.GetVolume(group);

            if (world != null)
            {
                // Recording a voice message takes precedence over whisper. Whisper attenuates
                // every group except Voice, so a group at 0.8 with a whisper volume of 0.5 becomes
                // 0.4.
                if (world.LocalUser.recordingVoiceMessage)
                    outVolume *= _accessibilitySetting?.VoiceMessageVolume ?? 1f;
                else if (world.LocalUser.ActiveVoiceMode == VoiceMode.Whisper && group != AudioTypeGroup.Voice)
                    outVolume *= _accessibilitySetting?.WhisperVolume ?? 1f;
            }

            // The approximate comparison keeps tiny float differences from rewriting the slot or
            // raising the event.
            if (!MathX.Approximately(computedGroupVolumes[i], outVolume))
            {
                changed = true;
                computedGroupVolumes[i] = outVolume;
            }
        }

        // raise an event if the values changed
        if (changed)
            GlobalVolumesChanged?.Invoke();
    }

    #region Audio Inputs
    public event Action<AudioInput>? DefaultAudioInputChanged;
    public event Action<AudioOutputDriver>? DefaultAudioOutputChanged;
    public event Action<AudioOutputDriver>? AudioOutputConnectedChanged;
    public event Action<AudioInput>? AudioInputAdded;
    public event Action<AudioOutputDriver>? AudioOutputAdded;

    public event Action<AudioInput>? AudioInputConnectedChanged;

    /// <summary>
    /// Override index of the default audio input (ignores preferences)
    /// </summary>
    public int? OverrideAudioInputIndex
    {
        get => _audioInputOverrideIndex;
        set
        {
            // When the value actually changes, DefaultAudioInputChanged fires with whatever
            // DefaultAudioInput now resolves to. That can be null for a negative index or when no
            // inputs are registered.
            if (value == _audioInputOverrideIndex)
                return;

            _audioInputOverrideIndex = value;
            DefaultAudioInputChanged?.Invoke(DefaultAudioInput!);
        }
    }

    public int DefaultAudioInputIndex
    {
        // An override index takes precedence over the index chosen from preferences.
        get => _audioInputOverrideIndex ?? _defaultAudioInputIndex;
        set
        {
            // The setter does not touch the index fields. It only stores the preferred index in
            // settings.
            Settings.UpdateActiveSetting<AudioInputDeviceSettings>(d =>
            {
                d.SetPreferredDeviceIndex(value);
            });
        }
    }

    public int DefaultAudioOutputIndex
    {
        get => _defaultAudioOutputIndex;
        set
        {
            Settings.UpdateActiveSetting<AudioOutputDeviceSettings>(d =>
            {
                d.SetPreferredDeviceIndex(value);
            });
        }
    }

    public int StreamingAudioOutputIndex
    {
        get => _streamingAudioOutputIndex;
        set
        {
            Settings.UpdateActiveSetting<AudioOutputDeviceSettings>(d =>
            {
                d.SetPreferredStreamingDeviceIndex(value);
            });
        }
    }

    public AudioInput? DefaultAudioInput
    {
        get
        {
            // Returns null when the list is empty or the index is negative. Any other index,
            // including an override, must be below AudioInputs.Count, because List indexing throws
            // otherwise.
            if (AudioInputs.Count == 0)
                return null;

            var index = DefaultAudioInputIndex;
            if (index < 0)
                return null;

            return AudioInputs[index];
        }
    }

    public AudioOutputDriver? DefaultAudioOutput
    {
        get
        {
            if (AudioOutputs.Count == 0)
                return null;

            var index = DefaultAudioOutputIndex;
            if (index < 0)
                return null;

            return AudioOutputs[index];
        }
    }

    public AudioOutputDriver? StreamingAudioOutput
    {
        get
        {
            if (AudioOutputs.Count == 0)
                return null;

            var index = StreamingAudioOutputIndex;
            if (index < 0)
                return null;

            return AudioOutputs[index];
        }
    }

    /// <summary>
    /// These sets hold every registered device ID and are used to filter preferred settings entries
    /// down to devices that are present. A duplicate ID is rejected by the set, but its device is
    /// still added to the list.
    /// </summary>
    private HashSet<string> _audioInputDeviceIDs = new();
    private HashSet<string> _audioOutputDeviceIDs = new();

    /// <summary>
    /// -1 means no device is selected.
    /// </summary>
    private int _defaultAudioInputIndex = -1;
    private int _defaultAudioOutputIndex = -1;
    private int _streamingAudioOutputIndex = -1;
    /// <summary>
    /// Returns without changing anything while an override is active or before input-device
    /// settings arrive.
    /// </summary>
    private void UpdateDefaultAudioInput()
    {
        if (_audioInputOverrideIndex != null)
            return;

        if (_inputDevice == null)
            return;

        // Find the best match available.
        var firstDevice = _inputDevice.FindPreferredDevice(d => _audioInputDeviceIDs.Contains(d.EntryID));

        string? deviceID;
        if (firstDevice is not null)
        {
            // The preferred entry was matched against the registered ID set, so its ID belongs to
            // a registered input.
            deviceID = (string)firstDevice.EntryID;
        }
        else
        {
            // Alternatively, just pick the default system driver if it's available.
            var systemDevice = AudioInputs.FirstOrDefault(i => i.IsSystemDefault && i.InputType == AudioInputType.CaptureDevice);
            // If there is no preferred match, the system-default capture device is used; if there
            // is none of that either, deviceID stays null.
            deviceID = systemDevice?.DeviceID;
        }

        if (deviceID is null)
        {
            UniLog.Warning($"Cannot find a preferred device ID");
            return;
        }

        // Returns early when the selected device is unchanged, so listeners are not notified
        // again.
        if (deviceID == DefaultAudioInput?.DeviceID)
            return;

        // FindIndex returns the first match, so among devices with duplicate IDs the one
        // registered earliest is chosen.
        _defaultAudioInputIndex = AudioInputs.FindIndex(i => i.DeviceID == deviceID);

        DefaultAudioInputChanged?.Invoke(DefaultAudioInput!);
    }

    /// <summary>
    /// The selected output driver calls this through its RenderAudio callback. A successful request
    /// blocks that caller until RenderFinished signals; a refused request only increments the
    /// dropped-frame counter.
    /// </summary>
    private void RenderAudio()
    {
        if (Simulator.TryRenderAudio(RenderFinished))
        {
            // wait until the audio rendering finishes just in case
            _renderSignal.WaitOne();
        }
        else
            _droppedAudioFrames++;
    }

    private void RenderFinished()
    {
        _renderSignal.Set();
    }

    private void UpdateDefaultAudioOutput()
    {
        if (_outputDevice == null)
            return;

        // Find the best match available.
        var firstDevice = _outputDevice.FindPreferredDevice(d => _audioOutputDeviceIDs.Contains(d.EntryID));
        // The streaming device is resolved separately and has no system-default fallback, so its
        // ID may be null.
        var preferredStreamingDevice = _outputDevice.FindStreamingPreferredDevice(d => _audioOutputDeviceIDs.Contains(d.EntryID));

        string? deviceID;
        string? preferredStreamingDeviceID;

        if (firstDevice is not null)
        {
            deviceID = (string)firstDevice.EntryID;
        }
        else
        {
            // Alternatively, just pick the default system driver
            var systemDevice = AudioOutputs.FirstOrDefault(o => o.IsSystemDefault && o.IsConnected);
            deviceID = systemDevice?.DeviceID;
        }

        if (deviceID is null)
        {
            UniLog.Warning($"Cannot find a preferred device ID");
            return;
        }

        preferredStreamingDeviceID = preferredStreamingDevice?.EntryID.Value;

        // Returns early only when both the primary and the streaming selection are unchanged.
        if (deviceID == DefaultAudioOutput?.DeviceID)
        {
            if (preferredStreamingDeviceID == StreamingAudioOutput?.DeviceID)
                return;
        }

        // mute right here!
        PrimaryOutput.Device = default;
        StreamingOutput.Device = default;

        // The old drivers are captured before the index fields change, because DefaultAudioOutput
        // and StreamingAudioOutput are derived from those indices.
        var oldDefOut = DefaultAudioOutput;
        var oldStreamingOut = StreamingAudioOutput;

        if (oldDefOut != null)
        {
            oldDefOut.Stop();
            // The callback is detached so that a stopped driver no longer calls into the
            // simulator.
            oldDefOut.RenderAudio = null;
        }
        oldStreamingOut?.Stop();

        _defaultAudioOutputIndex = AudioOutputs.FindIndex(i => i.DeviceID == deviceID);
        // When no streaming device is preferred, this compares each device ID against null and
        // finds nothing unless some device's ID is null.
        _streamingAudioOutputIndex = AudioOutputs.FindIndex(i => i.DeviceID == preferredStreamingDeviceID);

        // If both selections resolve to the same device, for example index 2, the streaming index
        // is reset to -1 so one device is not started twice.
        if(_streamingAudioOutputIndex>= 0 && _streamingAudioOutputIndex == _defaultAudioOutputIndex)
        {
            // streaming device would conflict with the output, so dump it
            _streamingAudioOutputIndex = -1;
        }

        var driver = DefaultAudioOutput;
        var sdriver = StreamingAudioOutput;

        // Supress is set on the thread loop here and is not cleared anywhere in this class.
        audioThreadLoop.Supress = true;

        // deviceID came either from the registered ID set or from AudioOutputs itself, so the
        // index lookup finds a driver.
        driver!.RenderAudio = RenderAudio;
        driver.Start("Default Output");

        sdriver?.Start("Streaming Camera");

        // The devices are attached to the outputs only after their drivers have been started.
        PrimaryOutput.Device = driver;
        StreamingOutput.Device = sdriver;

        DefaultAudioOutputChanged?.Invoke(driver);
    }

    public void RegisterAudioInput(AudioInput audioInput)
    {
        try
        {
            // A duplicate ID only triggers a warning. The input is still added, and index lookups
            // by ID then return the earlier device.
            if (!_audioInputDeviceIDs.Add(audioInput.DeviceID))
                UniLog.Warning($"AudioInput device has same ID as existing device: {audioInput}");

            AudioInputs.Add(audioInput);
            AudioInputAdded?.Invoke(audioInput);
            // The forwarding handler stays subscribed for the rest of the input's lifetime and
            // passes on only the input, not the connected flag.
            audioInput.ConnectedChanged += (input, connected) => AudioInputConnectedChanged?.Invoke(input);

            // update default microphone if needed
            UpdateDefaultAudioInput();
        }
        catch (Exception ex)
        {
            // Exceptions from listeners or from the selection are logged here, so a failing
            // registration does not propagate to the driver.
            UniLog.Error($"Exception registering audio input: {audioInput}\n{ex}", true);
        }
    }

    public void RegisterAudioOutput(AudioOutputDriver audioOutput)
    {
        try
        {
            // make sure it has unique ID
            if (!_audioOutputDeviceIDs.Add(audioOutput.DeviceID))
                UniLog.Warning($"AudioOutput device has same ID as existing device: {audioOutput}");
            // The output is registered before reselection runs, so it can be chosen immediately.
            AudioOutputs.Add(audioOutput);
            AudioOutputAdded?.Invoke(audioOutput);
            audioOutput.ConnectedChanged += (input, connected) => AudioOutputConnectedChanged?.Invoke(input);

            // update default output if needed
            UpdateDefaultAudioOutput();
        }
        catch (Exception ex)
        {
            UniLog.Error($"Exception registering audio output: {audioOutput}\n{ex}", true);
        }
    }

    public void SystemDefaultAudioInputChanged()
    {
        // update default microphone if needed
        UpdateDefaultAudioInput();
    }

    public void SystemDefaultAudioOutputChanged()
    {
        UniLog.Log("System default audio output changed");
        var oldDefOut = DefaultAudioOutput;
        if (oldDefOut != null)
        {
            oldDefOut.Stop();
            oldDefOut.RenderAudio = null;
        }
        // Resetting the index makes DefaultAudioOutput null inside UpdateDefaultAudioOutput. The
        // unchanged-device check therefore cannot return early, and a driver is restarted even
        // when the same ID is selected again.
        _defaultAudioOutputIndex = -1;
        UpdateDefaultAudioOutput();
    }

    /// <summary>
    /// Invokes the registered audio device refresh function, if any.
    /// </summary>
    public void RefreshAudioDevices()
    {
        _audioRefreshFunction?.Invoke();
    }

    public void RegisterAudioRefresh(Action refresh)
    {
        // Only one refresh function can be registered; a second call throws, and the function
        // cannot be replaced.
        if (_audioRefreshFunction != null)
            throw new InvalidOperationException("Audio refresh function already registered");

        _audioRefreshFunction = refresh;
    }

    /// <summary>
    /// A negative index means the current default input (which may be null), and an index past the
    /// end returns null.
    /// </summary>
    public AudioInput? TryGetAudioInput(int index)
    {
        // DefaultAudioInputIndex is the actual default audio device
        if (index < 0)
            return DefaultAudioInput;

        if (index >= AudioInputs.Count)
            return null;

        return AudioInputs[index];
    }

    public AudioOutputDriver? TryGetAudioOutput(int index)
    {
        // Unlike inputs, a negative output index returns null and has no fallback to the default
        // device.
        if (index < 0 || index >= AudioOutputs.Count)
            return null;

        return AudioOutputs[index];
    }

    /// <summary>
    /// Finds the first index of an audio input matching the search criteria
    /// </summary>
    /// <param name="world">The world to resolve localised name for</param>
    /// <param name="name">Search name</param>
    /// <param name="caseSensitive">Should search be case sensitive</param>
    /// <param name="allowPartialMatch">Can search hit even only partial match between name and audio input</param>
    /// <returns>-1 if nothing was found, otherwise index</returns>
    public int FindAudioInputIndex(World world, string name, bool caseSensitive, bool allowPartialMatch)
    {
        if (string.IsNullOrWhiteSpace(name))
            return -1;

        StringComparison stringComparison = caseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;

        for (int i = 0; i < AudioInputs.Count; i++)
        {
            var input = AudioInputs[i];
            // Names are compared after localization for the given world, so the same input can
            // match different search strings in different locales.
            var localizedName = LocaleHelper.GetLocalized(world, input.Name);
            if (allowPartialMatch)
            {
                if (localizedName.IndexOf(name, stringComparison) >= 0)
                    return i;
            }
            else
            {
                if (localizedName.Equals(name, stringComparison))
                    return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Finds the audio input matching the search criteria
    /// </summary>
    /// <param name="world">The world to resolve localised name for</param>
    /// <param name="name">Search name</param>
    /// <param name="caseSensitive">Should search be case sensitive</param>
    /// <param name="allowPartialMatch">Can search hit even only partial match between name and audio input</param>
    /// <returns>Found audio input or null</returns>
    public AudioInput? FindAudioInput(World world, string name, bool caseSensitive, bool allowPartialMatch)
    {
        var index = FindAudioInputIndex(world, name, caseSensitive, allowPartialMatch);
        if (index < 0)
            return null;

        return AudioInputs[index];
    }
    #endregion

    #region ChannelGroups
    public float GetAudioTypeGroupVolume(AudioTypeGroup group)
    {
        // Returns 0 for undefined enum values instead of indexing outside the array.
        if (!EnumsNET.Enums.IsDefined(group))
            return 0;

        return computedGroupVolumes[(int)group];
    }

    /// <summary>
    /// Category volumes are stored independently of the group volumes and are not combined into
    /// computedGroupVolumes.
    /// </summary>
    private ConcurrentDictionary<string, float> categoryVolumes = new();

    /// <summary>
    /// Get the volume of a given category, defaulting to 1.0
    /// </summary>
    public float GetCategoryVolume(string category)
    {
        // Categories that were never set default to full volume, 1.
        return categoryVolumes.TryGetValue(category, out var volume) ? volume : 1;
    }

    /// <summary>
    /// Attempts to find the volume of a given category
    /// </summary>
    public bool TryGetCategoryVolume(string category, out float volume)
    {
        return categoryVolumes.TryGetValue(category, out volume);
    }

    /// <summary>
    /// Set the volume of a given category
    /// </summary>
    public void SetCategoryVolume(string category, float volume)
    {
        // Both the add and the update path store the new volume, so any previous value is
        // replaced.
        categoryVolumes.AddOrUpdate(category, volume, (key, old) => volume);

        // Forces GlobalVolumesChanged to fire so listeners re-read the volumes. This happens only
        // when volume settings have been received.
        UpdateGlobalVolumes(true);
    }
    #endregion

    /// <summary>
    /// Queued tasks run at the start of the next render, before the AudioUpdate listeners.
    /// </summary>
    public void SchedulePreRenderTask(Action task)
    {
        _preRenderTasks.Enqueue(task);
    }

    private void Simulator_RenderStarted(AudioSimulator simulator)
    {
        // The loop drains until the queue is empty, so tasks enqueued while draining also run in
        // this pass. Each task's exception is logged on its own, so one failing task does not stop
        // the rest.
        while (_preRenderTasks.TryDequeue(out var task))
        {
            try
            {
                task();
            }
            catch (Exception ex)
            {
                UniLog.Log($"Exception in audio pre-render task:\n{ex}");
            }
        }

        // Each listener runs inside its own try block, so one listener throwing does not skip the
        // others.
        lock (_audioUpdateListeners)
        {
            foreach (var listener in _audioUpdateListeners)
            {
                try
                {
                    listener();
                }
                catch (Exception ex)
                {
                    UniLog.Warning($"Exception in audio update listener: " + DebugManager.PreprocessException(ex));
                }
            }
        }
    }
}
