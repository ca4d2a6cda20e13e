/*
 * Samples haptic volumes into a private HapticPoint rather than a device point, and publishes the
 * result each update as Force, Pain, Temperature and Vibration outputs.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Input/Haptics" })]
public class VirtualHapticPointSampler : HapticPointSamplerBase
{
    [Range(0f, 1f, "0.00")]
    public readonly RawOutput<float> Force;

    [Range(0f, 1f, "0.00")]
    public readonly RawOutput<float> Pain;

    [Range(-100f, 100f, "0.00")]
    public readonly RawOutput<float> Temperature;

    [Range(0f, 1f, "0.00")]
    public readonly RawOutput<float> Vibration;

    private HapticPoint _virtualHapticPoint;
    // Every user samples, while only the authority builds the debug visual.
    protected override bool LocalUserShouldSample => true;

    protected override bool LocalUserShouldSetupVisual => World.IsAuthority;

    protected override HapticPoint TargetHapticPoint => _virtualHapticPoint;

    protected override void OnAwake()
    {
        base.OnAwake();
        Radius.Value = 0.05f;
        _virtualHapticPoint = new HapticPoint(InputInterface);
    }

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        // The outputs are read after sampling, so they reflect this update's contacts.
        _virtualHapticPoint.SampleSources(0f, null);
        Force.Value = _virtualHapticPoint.Force;
        Pain.Value = _virtualHapticPoint.Pain;
        Temperature.Value = _virtualHapticPoint.Temperature;
        Vibration.Value = _virtualHapticPoint.Vibration;
    }

    protected override void OnDispose()
    {
        // Sources are unregistered while the point still exists, before the reference is dropped.
        UnregisterSources();
        _virtualHapticPoint = null;
        base.OnDispose();
    }
}
