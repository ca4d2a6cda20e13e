/*
 * Feeds fixed haptic values straight into the local user's haptic point whose tag matches
 * HapticTag. OnChanges holds at most one registration: it keeps a matching one, or else drops the
 * old one and looks up the point with the current tag. A change of the active user root or of the
 * input's haptic point set marks the component dirty, so OnChanges runs again. Disposal
 * unregisters the component and detaches both handlers.
 */
using System;
using Elements.Core;
using Elements.Quantity;

namespace FenrefenEngine;

[Category("Input/Haptics")]
public class DirectTagHapticSource : Component, IDirectHapticSource, IWorldElement
{
    public readonly Sync<string> HapticTag;
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Force;
    [Range(-40f, 40f, "0.00")]
    [Quantity(typeof(Temperature), "°C", "0.00", null, null, false, false, null, null, null, null)]
    public readonly Sync<float> Temperature;
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Pain;
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Vibration;

    private HapticPoint _registeredPoint;
    /// <summary>
    /// The world is remembered at registration and passed back when unregistering.
    /// </summary>
    private World _registeredWorld;

    /// <summary>
    /// A component under another user's root never registers, and neither does one with an empty
    /// tag.
    /// </summary>
    public bool ShouldRegister => !string.IsNullOrEmpty(HapticTag.Value) && base.Slot.IsUnderLocalUser;

    public float GetIntensity(SensationClass sensation)
    {
        // Temperature is returned in °C as set (-40..40), not in 0..1 like the other three; any
        // other sensation class throws.
        return sensation switch
        {
            SensationClass.Force => Force,
            SensationClass.Temperature => Temperature,
            SensationClass.Pain => Pain,
            SensationClass.Vibration => Vibration,
            _ => throw new ArgumentException($"Unsupported sensation class: {sensation}"),
        };
    }

    protected override void OnAwake()
    {
        base.OnAwake();

        this.Slot.ActiveUserRootChanged += OnActiveUserRootChanged;
        this.InputInterface.HapticPointsChanged += InputInterface_HapticPointsChanged;
    }

    protected override void OnChanges()
    {
        base.OnChanges();

        if (ShouldRegister)
        {
            if (_registeredPoint?.Position is TagHapticPosition position && position.Tag == HapticTag.Value)
            {
                return;
            }

            Unregister();
            // The lookup can return null when no point carries the tag; nothing is then registered
            // until a later change runs this again.
            _registeredPoint = this.InputInterface.FindHapticPoint<TagHapticPosition>((TagHapticPosition p) => p.Tag == HapticTag.Value);

            if (_registeredPoint != null)
            {
                _registeredPoint.RegisterDirectSource(this);
                _registeredWorld = this.World;
            }
        }
        else
        {
            if (_registeredPoint != null)
            {
                Unregister();
            }
        }
    }

    protected override void OnDispose()
    {
        base.OnDispose();

        Unregister();

        this.Slot.ActiveUserRootChanged -= OnActiveUserRootChanged;
        this.InputInterface.HapticPointsChanged -= InputInterface_HapticPointsChanged;
    }

    private void InputInterface_HapticPointsChanged()
    {
        MarkChangeDirty();
    }

    private void OnActiveUserRootChanged(Slot slot)
    {
        MarkChangeDirty();
    }

    private void Unregister()
    {
        _registeredPoint?.UnregisterDirectSource(this, _registeredWorld);
        _registeredPoint = null;
        _registeredWorld = null;
    }
}
