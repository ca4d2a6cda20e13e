using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class AudioInput
{
    private const float NORMALIZATION_INCREASE_RATE = 0.000125f;
    private const float NORMALIZATION_DECREASE_RATE = 3.125e-05f / 3f;

    public readonly LocaleString Name;
    public readonly string DeviceID;
    public readonly InputInterface Input;
    public readonly TimeSpan DeactivationGracePeriod = TimeSpan.FromSeconds(1.0);

    private readonly object _lock = new();
    private float normalizationMultiplier = 1f;

    private BufferDenoiser<MonoSample> _denoiser;
    private float noiseGateMultiplier;
    private float noiseGateHold;
    private int sampleRate;
    private float resampleRate;
    private float invResampleRate;
    private bool resample;
    private float[] resampleBuffer;

    private event Action<AudioInput, bool> _activeChanged;
    private event Action<AudioInput, bool> _connectedChanged;
    
    private event AudioSamplesHandler _newRawSamples;
    private event AudioSamplesHandler _newFilteredSamples;

    /// <summary>
    /// A new handler is immediately called with the current active state while the lock is held, so
    /// subscribers never miss the initial state.
    /// </summary>
    public event Action<AudioInput, bool> ActiveChanged
    {
        add
        {
            lock (_lock)
            {
                _activeChanged += value;
                _activeChanged(this, IsActive);
            }
        }
        remove 
        {
            lock (_lock)
            {
                _activeChanged -= value;
            }
        }
    }

    /// <summary>
    /// Like ActiveChanged, a new subscriber receives the current connection state at once, inside
    /// the lock.
    /// </summary>
    public event Action<AudioInput, bool> ConnectedChanged
    {
        add 
        {
            lock (_lock)
            {
                _connectedChanged += value;
                _connectedChanged(this, IsConnected);
            }
        }
        remove 
        {
            lock (_lock)
            {
                _connectedChanged -= value;
            }
        }
    }

    // Becomes active when first handler is added and inactive when the last is removed
    // Subscribing this way ensures the audio input stays active
    public event AudioSamplesHandler NewRawSamples
    {
        add
        {
            lock (_lock)
            {
                _newRawSamples += value;
                UpdateActiveState();
            }
        }
        remove
        {
            lock (_lock)
            {
                _newRawSamples -= value;
                UpdateActiveState();
            }
        }
    }

    public event AudioSamplesHandler NewFilteredSamples
    {
        add
        {
            lock (_lock)
            {
                _newFilteredSamples += value;
                UpdateActiveState();
            }
        }
        remove
        {
            lock (_lock)
            {
                _newFilteredSamples -= value;
                UpdateActiveState();
            }
        }
    }

    /// <summary>
    /// The engine instance this audio input is associated with.
    /// </summary>
    public Engine Engine => Input.Engine;
    /// <summary>
    /// The audio subsystem belonging to the Engine.
    /// </summary>
    public AudioSystem AudioSystem => Engine.AudioSystem;
    /// <summary>
    /// True while any handler is subscribed to new samples.
    /// Turns false after <see cref="DeactivationGracePeriod"/> once the last handler is removed.
    /// </summary>
    public bool IsActive { get; private set; }
    /// <summary>
    /// Indicates if the device is still available or has been disconnected. Defaults to <see langword="true" />.<br />
    /// </summary>
    public bool IsConnected { get; private set; } = true;
    /// <summary>
    /// The type of this audio input.
    /// </summary>
    public AudioInputType InputType { get; private set; }
    /// <summary>
    /// Indicates wether or not this audio input belongs to the system default device.
    /// </summary>
    public bool IsSystemDefault { get; private set; }

    /// <summary>
    /// Returns the target sample rate for the stream.
    /// </summary>
    public int SampleRate => sampleRate;

    internal void Disconnected()
    {
        if (!IsConnected)
            return;

        IsConnected = false;
        _connectedChanged?.Invoke(this, IsConnected);
    }

    internal void Connected()
    {
        if (IsConnected)
            return;

        IsConnected = true;
        _connectedChanged?.Invoke(this, IsConnected);
    }

    /// <summary>
    /// Updates the system default status of this audio input.
    /// </summary>
    internal bool UpdateDefault(bool isDefault)
    {
        if (isDefault == IsSystemDefault)
            return false;

        IsSystemDefault = isDefault;
        return true;
    }

    /// <summary>
    /// Activation is immediate, but deactivation is delayed by the grace period so a quick
    /// unsubscribe and resubscribe does not toggle the device.
    /// </summary>
    private void UpdateActiveState(bool useGracePeriodForDeactivation = true)
    {
        bool shouldBeActive = _newRawSamples is not null || _newFilteredSamples is not null;

        if (IsActive != shouldBeActive)
        {
            // The delayed task calls back with no grace period, so it either deactivates or finds
            // a handler present and stays active; it never schedules again.
            if (!shouldBeActive && useGracePeriodForDeactivation)
            {
                Task.Run(async () =>
                {
                    await Task.Delay(DeactivationGracePeriod);
                    
                    lock (_lock)
                    {
                        // Recheck in case a new handler got added in the meantime
                        UpdateActiveState(useGracePeriodForDeactivation: false);
                    }
                });
            }
            else
            {
                IsActive = shouldBeActive;
                _activeChanged?.Invoke(this, IsActive);
            }
        }
    }

    public AudioInput(LocaleString name, string deviceId, InputInterface input, AudioInputType type, bool isDefault)
    {
        Name = name;
        DeviceID = deviceId;
        Input = input;

        InputType = type;
        IsSystemDefault = isDefault;
    }

    /// <summary>
    /// Resampling is enabled only when the device rate differs from the engine rate; for example a
    /// 48000 engine and 44100 device give a resampleRate of about 1.088.
    /// </summary>
    public void SetSampleRate(int sampleRate)
    {
        if (this.sampleRate == sampleRate)
            return;

        this.sampleRate = sampleRate;

        if (sampleRate != Input.Engine.AudioSystem.SampleRate)
        {
            resampleRate = (float)Input.Engine.AudioSystem.SampleRate / sampleRate;
            invResampleRate = 1.0f / resampleRate;
            resample = true;
        }
        else
        {
            resampleRate = 1.0f;
            invResampleRate = 1.0f;
            resample = false;
        }
    }

    /// <summary>
    /// Called by the <see cref="AudioInputDriver"/> to forward new audio samples.
    /// </summary>
    /// <typeparam name="S">The type of sample, has to implement <see cref="IAudioSample{S}"/>.</typeparam>
    /// <param name="buffer">The buffer containing the new samples.</param>
    public void WriteSamples<S>(ReadOnlySpan<S> buffer, ref double position, ref S lastSample) where S : unmanaged, IAudioSample<S>
    {
        // While muted, samples from the default input are dropped entirely, so subscribers get
        // nothing rather than silence.
        if (AudioSystem.IsMuted && ReferenceEquals(AudioSystem.DefaultAudioInput, this))
            return;

        // Non-stereo sample types also take this path because the copy converts them into the
        // stereo buffer.
        if (resample || typeof(S) != typeof(StereoSample))
        {
            // The buffer holds interleaved floats, two per stereo sample, so 100 input samples at
            // rate 1.088 need 218 floats.
            int requiredSampleLength = MathX.CeilToInt(buffer.Length * resampleRate * 2);
            resampleBuffer = resampleBuffer.EnsureSize(requiredSampleLength);

            var target = resampleBuffer.AsStereoBuffer();

            var positionBefore = position;

            try
            {
                int written = SampleHelper.CopySamples(buffer, target, ref position, ref lastSample, invResampleRate);
                // Position is carried across calls relative to the next buffer's start, so the
                // consumed length is subtracted here.
                position -= buffer.Length;

                target = target.Slice(0, written);
                ProcessNewSamples(target);
            }
            catch (Exception ex)
            {
                UniLog.Error($"Exception writing new audio samples. Position: {positionBefore}, Buffer.Length: {buffer.Length}, " + 
                             $"Target.Length: {target.Length}, " + 
                             $"Rate: {invResampleRate}\n{ex}");

                // After a failure the fractional read position is reset so the next buffer starts
                // cleanly.
                position = 0;
            }
        }
        else
        {
            // This path only runs when S is already StereoSample, so the cast reinterprets memory
            // one-to-one; it uses stack memory sized by the buffer length.
            Span<StereoSample> stereoSamples = stackalloc StereoSample[buffer.Length];
            MemoryMarshal.Cast<S, StereoSample>(buffer).CopyTo(stereoSamples);
            ProcessNewSamples(stereoSamples);
        }
    }

    public override string ToString() => $"AudioInput: {Name} (ID: {DeviceID}, Type: {InputType}, SystemDefault: {IsSystemDefault})";
}
