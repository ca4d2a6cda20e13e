/*
 * Wraps one SoundFlow capture device as an engine audio input. The capture device exists only
 * while the input is active: activation opens and starts it, and deactivation stops and disposes
 * it. Each captured float buffer is reinterpreted as stereo samples and written into the input.
 * Position and last-sample state carry over from one callback to the next.
 */
using System;
using Elements.Assets;
using SoundFlow.Abstracts;
using SoundFlow.Abstracts.Devices;
using SoundFlow.Enums;
using SoundFlow.Structs;

namespace FenrefenEngine;

/// <summary>
/// Represents a single audio capture device.
/// </summary>
public sealed class SoundFlowRecordingDevice : AudioInput
{
    internal DeviceInfo Info { get; private set; }

    private AudioCaptureDevice? _device;

    public SoundFlowRecordingDevice(DeviceInfo info)
        : base(info.Name, info.Name, SoundFlowAudioDriver.inputInterface!, AudioInputType.CaptureDevice, info.IsDefault)
    {
        SetSampleRate(SoundFlowAudioDriver.Format.SampleRate);
        Info = info;
        // The capture device is not opened here; it opens only after this handler sees the input
        // become active.
        ActiveChanged += ActiveStateChanged;
    }

    private void ActiveStateChanged(AudioInput input, bool isActive)
    {
        if (isActive)
        {
            OnStart();
        }
        else
        {
            OnStop();
        }
    }

    public void Connected(DeviceInfo info)
    {
        Info = info;
        Connected();
    }

    private void OnStart()
    {
        // The sample rate is set again on each start, so it follows any change in the audio
        // system's rate since construction.
        SetSampleRate(SoundFlowAudioDriver.Format.SampleRate);
        _device = SoundFlowAudioDriver.engine.InitializeCaptureDevice(Info, SoundFlowAudioDriver.Format);
        _device.OnAudioProcessed += OnAudioProcessed;
        _device.Start();
    }

    /// <summary>
    /// These are passed by reference to WriteSamples and keep their values between audio callbacks.
    /// </summary>
    StereoSample lastSample;
    double lastpos = 0;

    private void OnAudioProcessed(Span<float> samples, Capability capability)
    {
        this.WriteSamples(samples.AsAudioBuffer<StereoSample>(), ref lastpos, ref lastSample);
    }

    private void OnStop()
    {
        // If the input was never started, there is no device to stop.
        if (_device is not null)
        {
            _device.Stop();
            _device.OnAudioProcessed -= OnAudioProcessed;
            _device.Dispose();
        }
    }
}
