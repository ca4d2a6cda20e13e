using ApplicationLoopback.NET;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

/// <summary>
/// Driver for application loopback audio capture.
/// </summary>
/// <remarks>
/// This driver only works on Windows 10+ as per Microsoft's documentation.
/// </remarks>
public class SystemAudioInputDriver
{
    /// <summary>
    /// The engine instance that owns this audio device. Is the host's engine.
    /// </summary>
    public Engine Engine => Input.Engine;

    /// <summary>
    /// Input interface that will receive the newly registered audio input.
    /// </summary>
    public InputInterface Input { get; private set; }

    private AudioInput? _audioInput;
    private ApplicationLoopbackCapture? _capture;
    private bool _captureActive;

    StereoSample lastStereoSample;
    double lastPosition = 0;

    private Task? _lastCaptureStop;

    private SystemAudioInputDriver(InputInterface input)
    {
        Input = input;
        // Two channels at the engine rate so incoming data can be written directly as stereo
        // samples.
        _capture = new ApplicationLoopbackCapture(requestedChannels: 2, sampleRate: input.Engine.AudioSystem.SampleRate);
        _capture.NewDataAvailable += OnNewDataAvailable;

        _audioInput = new AudioInput(
            name: "Device.SystemAudio".AsLocaleKey(),
            deviceId: "SYSTEM-AUDIO",
            input: input,
            type: AudioInputType.ApplicationLoopback,
            isDefault: false);
        _audioInput.ActiveChanged += OnActiveChanged;
        // Marked connected before registration; this input has no physical device to appear or
        // disappear.
        _audioInput.Connected();

        Engine.AudioSystem.RegisterAudioInput(_audioInput);
    }

    private void OnNewDataAvailable(ReadOnlySpan<float> data)
    {
        _audioInput!.WriteSamples(data.AsStereoBuffer(), ref lastPosition, ref lastStereoSample);
    }

    private void OnActiveChanged(AudioInput input, bool active)
    {
        // Repeated notifications with the same state are ignored, so capture is never started or
        // stopped twice in a row.
        if (active == _captureActive)
        {
            return;
        }

        _captureActive = active;
        if (active)
        {

            // Don't step on ourselves!!
            _lastCaptureStop?.Wait();
            try
            {
                // We target the root (host, main) process for our capture.
                _capture!.StartCapture((uint)Engine.RootProcessID, CaptureMode.ProcessTree);
            }
            catch (Exception ex)
            {
                UniLog.Error($"Exception starting application audio capture:\n{ex}");
            }
        }
        else
        {
            UniLog.Log("Stopping system application loopback audio capture");
            try
            {
                // We do not want to hold on THIS one.
                _lastCaptureStop = _capture!.StopCapture();
            }
            catch (Exception ex)
            {
                UniLog.Error($"Exception stopping application audio capture:\n{ex}");
            }
        }
    }

    /// <summary>
    /// Attempts to register an application loopback capture driver with the given input interface.
    /// </summary>
    /// <remarks>
    /// Only valid for host instances currently.
    /// </remarks>
    public static void Register(InputInterface input)
    {
        // Non-Windows platforms register nothing and the call is a no-op.
        if (input.Engine.Platform != Platform.Windows)
        {
            return;
        }

        UniLog.Log("Registering system audio loopback capture driver");
        // The instance stays reachable through the event handlers and registered input, so the
        // result is not kept here.
        new SystemAudioInputDriver(input);
    }
}
