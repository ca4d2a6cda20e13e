/*
 * Measures how loud an audio input device is in the userspace world and publishes two levels, one
 * from the raw samples and one from the filtered samples. Each update picks a device index, where
 * a negative value means the system default. When that index changes, it subscribes to the new
 * input's sample events, and it copies the levels those events compute into the synced fields.
 * Subscriptions are removed on a device change and on dispose.
 */
using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category(["Userspace"])]
public partial class AudioDeviceVolume : Component
{
    public readonly Sync<int> AudioDeviceIndex;
    public readonly Sync<float> Volume;
    public readonly Sync<float> NormalizedVolume;
    [Range(0, 1, "0.00")] public readonly Sync<float> Smoothing;
    public readonly Sync<float> Power;
    
    private AudioInput _lastRegisteredDevice;
    /// <summary>
    /// Nullable so that the first update always differs from any index and registers a device.
    /// </summary>
    private int? _lastIndex;
    private float _volume;
    private float _normalizedVolume;

    public override int Version => 1;

    protected override void OnAwake()
    {
        base.OnAwake();
        // With -1 the default input index is read again on every update, so a change of the system
        // default also switches the subscription.
        AudioDeviceIndex.Value = -1;
        Smoothing.Value = 0.8f;
        Power.Value = 0.5f;
    }

    protected override void OnCommonUpdate()
    {
        // Only handled in Userspace to prevent global logic handling it
        if (World != Userspace.UserspaceWorld)
            return;
        
        int newDevice = AudioDeviceIndex.Value;
        if (newDevice < 0)
            newDevice = AudioSystem.DefaultAudioInputIndex;
        
        if (_lastIndex != newDevice)
        {
            UnregisterDevice();
            // An index at or past the input count registers nothing, so both levels keep their
            // last values until the index changes again.
            if (newDevice < AudioSystem.AudioInputCount)
            {
                _lastRegisteredDevice = AudioSystem.AudioInputs[newDevice];
                _lastRegisteredDevice.NewRawSamples += OnNewRawSamples;
                _lastRegisteredDevice.NewFilteredSamples += OnNewNormalizedSamples;
            }
            _lastIndex = newDevice;
        }
        
        Volume.Value = _volume;
        NormalizedVolume.Value = _normalizedVolume;
    }

    private void OnNewNormalizedSamples(ReadOnlySpan<StereoSample> buffer)
    {
        UpdateVolume(ref _normalizedVolume, buffer);
    }

    private void OnNewRawSamples(ReadOnlySpan<StereoSample> buffer)
    {
        UpdateVolume(ref _volume, buffer);
    }

    /// <summary>
    /// Blends the volume toward the buffer's mean magnitude raised to Power; Smoothing 0 takes
    /// the new reading outright and 1 keeps the old one.
    /// </summary>
    private void UpdateVolume(ref float volume, ReadOnlySpan<StereoSample> buffer)
    {
        if (buffer.Length == 0)
            return;
        float sum = 0f;
        foreach (StereoSample sample in buffer)
            sum += sample.AbsoluteAmplitude;
        float level = MathX.Pow(sum / buffer.Length, Power.Value);
        // Example: a mean amplitude of 0.25 with Power 0.5 gives a level of 0.5. With Smoothing
        // 0.8 and a previous volume of 0, the new volume is 0.5 + (0 - 0.5) * 0.8 = 0.1.
        volume = MathX.LerpUnclamped(level, volume, Smoothing.Value);
    }

    private void UnregisterDevice()
    {
        if (_lastRegisteredDevice != null)
        {
            _lastRegisteredDevice.NewRawSamples -= OnNewRawSamples;
            _lastRegisteredDevice.NewFilteredSamples -= OnNewNormalizedSamples;
            _lastRegisteredDevice = null;
        }
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // For data saved at type version 0, Smoothing is replaced by one minus the loaded value
        // after loading completes, so 0.2 becomes 0.8 under the current blend.
        if (control.GetTypeVersion(GetType()) == 0)
            control.OnLoaded(this, () =>
            {
                Smoothing.Value = 1f - (float)Smoothing;
            });    
    }

    protected override void OnDispose()
    {
        UnregisterDevice();
        
        base.OnDispose();
    }
}
