/*
 * Mirrors a local field with a field that may live in another world, in both directions. Setting
 * TargetWorldValue subscribes to its Changed event and copies its value into LocalValue's target
 * on this component's world. After that first successful copy, OnChanges pushes local changes back
 * to the target on the target's world. SyncWithWorld attaches the component to the field's nearest
 * slot and wires both ends.
 */
using Elements.Core;
using System;
using System.Diagnostics.CodeAnalysis;

namespace FenrefenEngine;

[Category("Hidden")]
public class WorldValueSync<T> : Component
{
    public readonly RelayRef<IField<T>> LocalValue;

    private IField<T> _targetWorldValue;
    private bool _targetValueRead;

    public IField<T> TargetWorldValue
    {
        get => _targetWorldValue;
        set
        {
            // The handler is detached from the old target so it no longer drives LocalValue.
            if (_targetWorldValue != null)
            {
                _targetWorldValue.Changed -= TargetWorldValueChanged;
            }
            _targetWorldValue = value;
            
            // Resetting the flag stops OnChanges from pushing a stale local value into a new
            // target before the target's value has been copied in.
            _targetValueRead = false;
            if (value != null)
            {
                value.Changed += TargetWorldValueChanged;
                TargetWorldValueChanged(value);
            }
        }
    }

    private void TargetWorldValueChanged(IChangeable obj)
    {
        // The value is read before queuing, and the queued action writes that snapshot.
        var v = TargetWorldValue.Value;
        RunSynchronously((Action)(() =>
        {
            if (LocalValue.Target != null)
            {
                LocalValue.Target.Value = v;
                _targetValueRead = true;
            }
        }));
    }
    
    protected override void OnChanges()
    {
        if (_targetValueRead)
        {
            if(TargetWorldValue != null && LocalValue.Target != null)
            {
                T newVal = LocalValue.Target.Value;
                TargetWorldValue.World.RunSynchronously((Action)(() =>
                {
                    TargetWorldValue.Value = newVal;
                }));
            }
        }
    }
}

public static class WorldValueSyncExtensions
{
    public static WorldValueSync<T> SyncWithWorld<T>(this IField<T> field, IField<T> targetWorldField)
    {
        // LocalValue is wired before TargetWorldValue so the copy queued by the setter has a
        // destination.
        var sync = field.FindNearestParent<Slot>().AttachComponent<WorldValueSync<T>>();
        sync.LocalValue.Target = field;
        sync.TargetWorldValue = targetWorldField;
        return sync;
    }
}
