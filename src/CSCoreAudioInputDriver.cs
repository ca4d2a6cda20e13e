/*
 * Exposes each active Windows audio endpoint as an engine audio input, and render endpoints also
 * as outputs, and keeps them in step with the system device list. Initialize registers
 * InitializeDevices with the audio system and hooks enumerator events, which ScheduleDeviceRefresh
 * debounces before rescanning. Each device has one driver instance whose AudioInput switches
 * capture on and off through SetActive and UpdateActiveState on pool threads, under a per-instance
 * lock. Captured packets are reinterpreted as float frames and written to the AudioInput, and a
 * capture that stops with an error is torn down and retried every second.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using CSCore;
using CSCore.CoreAudioAPI;
using CSCore.SoundIn;
using CSCore.SoundOut;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public class CSCoreAudioInputDriver
{
    /// <summary>
    /// audio input and output referring to the same device driver
    /// </summary>
    private struct DeviceData
    {
        public readonly CSCoreAudioInputDriver input;
        /// <summary>
        /// Null for capture endpoints, because only devices whose DataFlow is Render get an output
        /// driver, so code that reads this field checks it first.
        /// </summary>
        public readonly CSCoreAudioOutputDriver? output;

        public DeviceData(CSCoreAudioInputDriver input, CSCoreAudioOutputDriver? output)
        {
            this.input = input;
            this.output = output;
        }
    }

    /// <summary>
    /// Keyed by DeviceID. Entries are only ever added: a vanished device is marked disconnected,
    /// and the same drivers are reused through Connected when its ID appears again.
    /// </summary>
    private static Dictionary<string, DeviceData> _initializedDevices = new();

    /// <summary>
    /// Resolves through the static inputInterface, so it cannot be used until Initialize has
    /// assigned that field.
    /// </summary>
    private static AudioSystem AudioSystem => inputInterface.Engine.AudioSystem;

    /// <summary>
    /// The requested capture state, written by SetActive and read by pool threads. It is volatile
    /// so that each UpdateActiveState run sees the latest value.
    /// </summary>
    private volatile bool activeState = false;
    private MMDevice device = null!;
    private AudioInput audioInput = null!;
    private volatile WasapiCapture? capture;
    private volatile WasapiLoopbackCapture? loopbackCapture;

    private static InputInterface inputInterface = null!;
    private static MMDeviceEnumerator enumerator = null!;
    /// <summary>
    /// Set while a debounced refresh is pending, and read and written only under the enumerator
    /// lock.
    /// </summary>
    private static bool refreshScheduled;

    private object lockobj = new object();

    /// <summary>
    /// inputInterface must be assigned first because the AudioSystem property on the next line
    /// dereferences it. The enumerator is also the lock object that ScheduleDeviceRefresh uses. The
    /// final call builds the initial device list.
    /// </summary>
    public static void Initialize(InputInterface input)
    {
        inputInterface = input;
        AudioSystem.RegisterAudioRefresh(InitializeDevices);

        enumerator = new MMDeviceEnumerator();
        enumerator.DeviceAdded += (sender, e) => ScheduleDeviceRefresh();
        enumerator.DeviceRemoved += (sender, e) => ScheduleDeviceRefresh();
        enumerator.DevicePropertyChanged += (sender, e) => ScheduleDeviceRefresh();
        enumerator.DeviceStateChanged += (sender, e) => ScheduleDeviceRefresh();
        enumerator.DefaultDeviceChanged += (sender, e) => ScheduleDeviceRefresh();

        InitializeDevices();
    }

    private static void ScheduleDeviceRefresh()
    {
        // Coalesces bursts of device events. The first event sets refreshScheduled and waits 200
        // ms, and any event that arrives while the flag is set returns at once. The flag is
        // cleared only after InitializeDevices has run inside the same lock, so five events within
        // 200 ms produce a single refresh.
        Task.Run(async () =>
        {
            lock (enumerator)
            {
                if (refreshScheduled) return;
                refreshScheduled = true;
            }

            await Task.Delay(200).ConfigureAwait(false);
            UniLog.Log("Refreshing audio devices due to a change");

            lock (enumerator)
            {
                InitializeDevices();
                refreshScheduled = false;
            }
        });
    }


    /// <summary>
    /// Adds new devices to the list and removes the disconnected ones.
    /// </summary>
    public static void InitializeDevices()
    {
        MMDevice? captureDefault = null;
        MMDevice? outputDefault = null;

        try
        {
            // Tries the Multimedia role, then Communications, then Console. If all three return
            // null, the variable stays null.
            captureDefault =
                MMDeviceEnumerator.TryGetDefaultAudioEndpoint(DataFlow.Capture, Role.Multimedia) ??
                MMDeviceEnumerator.TryGetDefaultAudioEndpoint(DataFlow.Capture, Role.Communications) ??
                MMDeviceEnumerator.TryGetDefaultAudioEndpoint(DataFlow.Capture, Role.Console);
            outputDefault =
                MMDeviceEnumerator.TryGetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia) ??
                MMDeviceEnumerator.TryGetDefaultAudioEndpoint(DataFlow.Render, Role.Communications) ??
                MMDeviceEnumerator.TryGetDefaultAudioEndpoint(DataFlow.Render, Role.Console);

            UniLog.Log($"DefaultCapture: {captureDefault.FriendlyName}, ID: {captureDefault.DeviceID}");
            UniLog.Log($"DefaultOutput: {outputDefault.FriendlyName}, ID: {outputDefault.DeviceID}");
        }
        catch (Exception ex)
        {
            // Failures here are only logged. The scan below still runs, and a null default simply
            // matches no device.
            UniLog.Error($"Exception getting default devices: {ex}", true);
        }

        // grab all currently registered IDs to remove the ones that are not connected anymore
        HashSet<string> toDelete = new HashSet<string>();
        foreach (var entry in _initializedDevices)
            toDelete.Add(entry.Key);

        // Set when any existing driver reports a changed default flag or a swapped device handle,
        // so the audio system is notified once after the whole scan rather than once per device.
        bool inputDefaultChanged = false;
        bool outputDefaultChanged = false;
        foreach (MMDevice device in MMDeviceEnumerator.EnumerateDevices(DataFlow.All, DeviceState.Active))
        {
            if (_initializedDevices.TryGetValue(device.DeviceID, out var deviceData))
            {
                deviceData.input.audioInput?.Connected();
                // A render endpoint's loopback input counts as default when that endpoint is the
                // default output, so the comparison checks both defaults.
                inputDefaultChanged |= deviceData.input.audioInput?.UpdateDefault(device == captureDefault || device == outputDefault) == true;
                if (deviceData.output != null)
                {
                    deviceData.output.Connected();
                    outputDefaultChanged |= deviceData.output.UpdateDefault(device == outputDefault);
                    // UpdateDevice returns true when the stored handle had been disposed and the
                    // output was rebuilt on this new handle. That case is reported as an output
                    // change.
                    outputDefaultChanged |= deviceData.output.UpdateDevice(device);
                }
                toDelete.Remove(device.DeviceID);
            }
            else
            {
                CSCoreAudioInputDriver inputDriver = new CSCoreAudioInputDriver();
                // Every endpoint gets an input driver: capture endpoints as capture devices and
                // render endpoints as loopback sources.
                inputDriver.Initialize(device, inputInterface, device == captureDefault || device == outputDefault);

                CSCoreAudioOutputDriver? outputDriver = null;
                if (device.DataFlow == DataFlow.Render)
                {
                    outputDriver = new CSCoreAudioOutputDriver(inputInterface.Engine.AudioSystem, device, device == outputDefault);
                    AudioSystem.RegisterAudioOutput(outputDriver);
                }
                
                _initializedDevices.Add(device.DeviceID, new DeviceData(inputDriver, outputDriver));
            }
        }

        // disconnect stale entries
        foreach (var id in toDelete)
        {
            // This index cannot miss, because toDelete was filled from this dictionary's keys and
            // nothing removes entries.
            DeviceData data = _initializedDevices[id];

            data.input.audioInput?.Disconnected();
            data.output?.Disconnected();
        }

        if (inputDefaultChanged)
            AudioSystem.SystemDefaultAudioInputChanged();
        if (outputDefaultChanged)
            AudioSystem.SystemDefaultAudioOutputChanged();
    }

    /// <summary>
    /// Render endpoints get a loopback suffix on their name and are registered as Loopback inputs.
    /// If anything throws before audioInput is assigned, the field stays null, and
    /// InitializeDevices reaches it only through null-conditional calls.
    /// </summary>
    private void Initialize(MMDevice device, InputInterface input, bool isDefault)
    {
        try
        {
            this.device = device;
            string name = device.FriendlyName;
            if (device.DataFlow == DataFlow.Render)
                name += " (loopback)";

            string id = device.DeviceID ?? name;
            this.audioInput = new AudioInput(name, id, input,
                device.DataFlow == DataFlow.Render ? AudioInputType.Loopback : AudioInputType.CaptureDevice, isDefault);
            input.Engine.AudioSystem.RegisterAudioInput(this.audioInput);

            this.audioInput.ActiveChanged += AudioInput_ActiveChanged;
            UniLog.Log($"Initialized Audio Input MMDevice {device.FriendlyName}, ID: {device.DeviceID}, Format: {device.DeviceFormat}, Default: {isDefault}");
        }
        catch (Exception ex)
        {
            UniLog.Error($"Exception initializing MMDevice: {ex}", true);
        }
    }

    private void AudioInput_ActiveChanged(AudioInput audioInput, bool active)
    {
        SetActive(active);
    }

    /// <summary>
    /// Records the request before queueing the work. Each queued run rereads activeState under the
    /// lock, so the final run leaves capture matching the latest request even if the runs execute
    /// out of order.
    /// </summary>
    private void SetActive(bool active)
    {
        this.activeState = active;
        Task.Run(UpdateActiveState);
    }

    private void UpdateActiveState()
    {
        UpdateActiveState(false);
    }

    /// <summary>
    /// Runs under lockobj. Capture endpoints use WasapiCapture and all others use
    /// WasapiLoopbackCapture. Each capture object is created once, reused while the input is
    /// active, and started only if it is not already recording. Any start failure disposes the
    /// objects, which leaves the fields null, and logs the error unless a retry asked for silence.
    /// </summary>
    private void UpdateActiveState(bool supressStartException)
    {
        lock (this.lockobj)
        {
            if (this.activeState)
            {
                try
                {
                    if (this.device.DataFlow == DataFlow.Capture)
                    {
                        if (this.capture == null)
                        {
                            this.capture = new WasapiCapture(true, AudioClientShareMode.Shared, 0);
                            this.capture.Device = this.device;
                            this.capture.Initialize();
                            this.capture.DataAvailable += Capture_DataAvailable;
                            this.capture.Stopped += Capture_Stopped;
                        }
                        if (this.capture.RecordingState != RecordingState.Recording)
                            this.capture.Start();
                    }
                    else
                    {
                        if (this.loopbackCapture == null)
                        {
                            this.loopbackCapture = new WasapiLoopbackCapture(0);
                            this.loopbackCapture.Device = this.device;
                            this.loopbackCapture.Initialize();
                            this.loopbackCapture.DataAvailable += Capture_DataAvailable;
                            this.loopbackCapture.Stopped += Capture_Stopped;
                        }
                        if (this.loopbackCapture.RecordingState != RecordingState.Recording)
                            this.loopbackCapture.Start();
                    }
                }
                catch (Exception ex)
                {
                    DisposeCapture();
                    if (!supressStartException)
                        UniLog.Error("Exception starting audio capture:\n" + ex, true);
                }
            }
            else
            {
                DisposeCapture();
            }
        }
    }

    /// <summary>
    /// Callers hold lockobj. Each capture is stopped before it is disposed, and its field is
    /// cleared so the next activation creates a fresh instance. Exceptions are logged, not
    /// rethrown.
    /// </summary>
    private void DisposeCapture()
    {
        if (this.capture == null && this.loopbackCapture == null)
            return;

        try
        {
            if (this.capture != null)
            {
                this.capture.Stop();
                this.capture.Dispose();
                this.capture = null;
            }
            if (this.loopbackCapture != null)
            {
                this.loopbackCapture.Stop();
                this.loopbackCapture.Dispose();
                this.loopbackCapture = null;
            }
        }
        catch (Exception ex)
        {
            UniLog.Log("Exception stopping audio capture:\n" + ex);
        }
    }

    /// <summary>
    /// A stop that carries no error is ignored here.
    /// </summary>
    private void Capture_Stopped(object? sender, RecordingStoppedEventArgs e)
    {
        if (e.HasError)
        {
            UniLog.Log($"Audio capture stopped, restarting: {e.Exception}");
            // The failed instance is disposed first. Then UpdateActiveState is retried once a
            // second, with logging suppressed, as long as the input is still active and capture is
            // null.
            Task.Run(async () =>
            {
                // prevent any locks from staying around and ensure we dispose the current instance already
                lock (this.lockobj)
                {
                    DisposeCapture();
                }
                do
                {
                    await Task.Delay(1000);
                    // suppress exceptions while retrying to start capture
                    UpdateActiveState(true);
                }
                while (this.activeState && this.capture == null);
            });
        }
    }

    /// <summary>
    /// Reinterprets the packet bytes as 32-bit floats and passes them on in the frame type that
    /// matches the channel count. For example, a 1920-byte stereo packet becomes 480 floats, or 240
    /// StereoSample frames.
    /// </summary>
    private void Capture_DataAvailable(object? sender, DataAvailableEventArgs e)
    {
        try
        {
            Span<float> spanBuffer = MemoryMarshal.Cast<byte, float>(e.Data.AsSpan().Slice(e.Offset, e.ByteCount));
            int channels = e.Format.Channels;
            // The sample rate is set from the packet's own format on every callback.
            this.audioInput.SetSampleRate(e.Format.SampleRate);

            switch (channels)
            {
            case 1:
                this.audioInput.WriteSamples(spanBuffer.AsAudioBuffer<MonoSample>(), ref this.lastPosition,
                    ref this.lastMonoSample);
                break;

            case 2:
                this.audioInput.WriteSamples(spanBuffer.AsAudioBuffer<StereoSample>(), ref this.lastPosition,
                    ref this.lastStereoSample);
                break;

            case 4:
                this.audioInput.WriteSamples(spanBuffer.AsAudioBuffer<QuadSample>(), ref this.lastPosition,
                    ref this.lastQuadSample);
                break;

            case 6:
                this.audioInput.WriteSamples(spanBuffer.AsAudioBuffer<Surround51Sample>(), ref this.lastPosition,
                    ref this.lastSurround51sample);
                break;

            case 8:
                this.audioInput.WriteSamples(spanBuffer.AsAudioBuffer<Surround71Sample>(), ref this.lastPosition,
                    ref this.lastSurround71sample);
                break;

            // Any other channel count, such as 3 or 5, throws here. The catch below logs the
            // format, and that packet is dropped.
            default:
                throw new Exception($"Unsupported channel count: {channels}");
            }
        }
        catch (Exception ex)
        {
            UniLog.Error($"Exception in processing audio input data. Channels: {e.Format.Channels}, BitsPerSample: {e.Format.BitsPerSample}, " +
                $"SampleRate: {e.Format.SampleRate}, WaveFormat: {e.Format.WaveFormatTag}\n{ex}", false);
        }
    }

    /// <summary>
    /// State carried between callbacks. The position and the last frame are passed by reference to
    /// WriteSamples, so each packet continues from the end of the previous one. Each channel layout
    /// keeps its own last frame.
    /// </summary>
    double lastPosition;
    MonoSample lastMonoSample;
    StereoSample lastStereoSample;
    QuadSample lastQuadSample;
    Surround51Sample lastSurround51sample;
    Surround71Sample lastSurround71sample;
}
