/*
 * Keeps a smoothed volume for each audio channel and publishes the values as a list of outputs.
 * StoreVolume blends incoming levels into _lastVolumes, ClearVolume zeroes them, and each common
 * update resizes ChannelVolumes to the channel count and copies the levels in.
 */
using Elements.Core;
using SkyFrost.Base;
using System;

namespace FenrefenEngine;

[Category(new string[] { "Media/Utility" })]
public class ChannelVolumeMeter : VolumeMeterBase
{
    public readonly RawOutput<int> CurrentChannels;

    public readonly SyncList<RawOutput<float>> ChannelVolumes;

    public readonly Sync<bool> DoNotRemoveExcessFields;

    private float[]? _lastVolumes;

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        int channelCount = _lastVolumes?.Length ?? 0;
        if (DoNotRemoveExcessFields.Value)
        {
            // When excess fields are kept, list entries past the channel count stay in place and
            // are set to 0 by the loop below.
            ChannelVolumes.EnsureMinimumCount(channelCount);
        }
        else
        {
            ChannelVolumes.EnsureExactCount(channelCount);
        }
        for (int i = 0; i < ChannelVolumes.Count; i++)
        {
            ChannelVolumes[i].Value = ((i < channelCount) ? _lastVolumes[i] : 0f);
        }
    }

    protected override void StoreVolume(Span<float> volumes)
    {
        int? lastLength = _lastVolumes?.Length;
        int length = volumes.Length;
        // A change in channel count replaces the array with zeros, so smoothing restarts from
        // silence for the new layout.
        if (!((lastLength.GetValueOrDefault() == length) & lastLength.HasValue))
        {
            _lastVolumes = new float[volumes.Length];
        }
        for (int i = 0; i < volumes.Length; i++)
        {
            // Smoothing 0 takes the new level outright, and 1 keeps the old one. For example, a
            // new level of 1, an old level of 0 and smoothing 0.75 give 0.25.
            _lastVolumes[i] = MathX.LerpUnclamped(volumes[i], _lastVolumes[i], Smoothing.Value);
        }
    }

    protected override void ClearVolume()
    {
        if (_lastVolumes != null)
        {
            Array.Clear(_lastVolumes, 0, _lastVolumes.Length);
        }
    }
}
