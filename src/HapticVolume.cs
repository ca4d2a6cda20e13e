/*
 * Acts as a haptic source whose intensity is its Intensity value multiplied by each HapticFilter
 * on the same slot, also passing its sensation hints to the caller. Filters and hints are cached
 * in OnChanges and refreshed only after MarkFiltersDirty, which hint edits trigger. It also counts
 * registered samplers.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine;

[Category(new string[] { "Input/Haptics" })]
public class HapticVolume : Component, IHapticIntensity, IHapticSource
{
    public readonly Sync<SensationClass> Sensation;

    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> Intensity;

    public readonly SyncFieldList<string> SensationHints;

    private List<string> _hints;
    private List<HapticFilter> _filters;
    // Starts true so the first OnChanges fills the cache.
    private bool _filtersDirty = true;
    private int _registeredCount;
    private DateTime _globalImpactTime;

    DateTime IHapticSource.LastGlobalImpactTime => _globalImpactTime;

    void IHapticSource.InformRegistered(HapticSampler sampler)
    {
        // The impact time is stamped only on the first registration; with two samplers registered,
        // the second keeps the first's time until both unregister.
        if (_registeredCount == 0)
        {
            _globalImpactTime = DateTime.UtcNow;
        }

        _registeredCount++;
    }

    void IHapticSource.InformUnregistered(HapticSampler sampler)
    {
        if (_registeredCount == 0) throw new Exception("Registered count is 0, cannot unregister!");
        _registeredCount--;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        SensationHints.Changed += SensationHints_Changed;
    }

    private void SensationHints_Changed(IChangeable obj)
    {
        MarkFiltersDirty();
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        var collider = Slot.GetComponent<Collider>();
        if (collider != null)
        {
            collider.Type.Value = ColliderType.HapticTrigger;
        }
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        if (_filtersDirty)
        {
            _filters = Slot.GetComponents<HapticFilter>();
            // Null when there are no hints, so ComputeIntensity skips copying.
            _hints = SensationHints.Count > 0 ? SensationHints.ToList() : null;
            _filtersDirty = false;
        }
    }

    public float ComputeIntensity(HapticSampler sampler, List<string> hints)
    {
        if (IsRemoved) return 0f;

        float baseIntensity = Intensity.Value;
        if (_filters != null)
        {
            foreach (var homography in _filters)
            {
                if (homography.IsRemoved) continue; 
                // With Intensity 0.8 and two filters returning 0.5 each, the result is 0.2.
                baseIntensity *= homography.ComputeIntensity(sampler);
            }
        }
        
        if (_hints != null && hints != null)
        {
            foreach (var hint in _hints)
            {
                // Appends to the caller's list without clearing it.
                hints.Add(hint);
            }
        }
        
        return baseIntensity;
    }

    public IHapticIntensity IntensitySampler => this;

    public void MarkFiltersDirty()
    {
        // The guard avoids repeated MarkChangeDirty calls while already dirty.
        if (!_filtersDirty)
        {
            _filtersDirty = true;
            MarkChangeDirty();
        }
    }

    protected override void OnDispose()
    {
        _filters = null;
        base.OnDispose();
    }
}
