/*
 * Gives components a sphere collider that picks up haptic volumes it touches and feeds them into a
 * haptic point chosen by the subclass. OnChanges creates the collider and subscribes its contact
 * events once the subclass says the local user should sample. It also builds an optional debug
 * sphere when the subclass allows it. Contact start looks up a HapticVolume on the touched slot
 * and registers it with TargetHapticPoint, storing the returned sampler per collider. Contact stay
 * refreshes that sampler's position and time, and contact end unregisters it and drops the entry.
 * The per-collider map is shared by the debug colour, the unregister/re-register helpers and
 * disposal.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A base class for any kind of component that can serve as a haptic point sampler. This allows a user to get haptic feedback from objects and other input devices that they can't directly hold.
/// </summary>
public abstract class HapticPointSamplerBase : Component
{
    /// <summary>
    /// Radius drives both the sampler's sphere collider and the debug sphere, so one edit resizes
    /// both.
    /// </summary>
    [Range(0.001f, 0.2f, "0.00")]
    public readonly Sync<float> Radius;
    /// <summary>
    /// Only read on users for whom LocalUserShouldSetupVisual is true.
    /// </summary>
    [NonPersistent]
    public readonly Sync<bool> ShowDebugVisual;

    /// <summary>
    /// Data representing a given haptic source that's currently under consideration.
    /// </summary>
    protected readonly struct HapticSourceData
    {
        /// <summary>
        /// The sampler to use when the haptic volume's intensity is queried.
        /// </summary>
        public readonly HapticSampler sampler;

        /// <summary>
        /// The volume itself.
        /// </summary>
        public readonly HapticVolume volume;

        public HapticSourceData(HapticSampler sampler, HapticVolume volume)
        {
            this.sampler = sampler;
            this.volume = volume;
        }
    }

    /// <summary>
    /// Holds the debug sphere's material; its slot is what gets destroyed when the visual is turned
    /// off or the component is destroyed.
    /// </summary>
    protected readonly SlotCleanupRef<OverlayFresnelMaterial> _debugVisual;

    /// <summary>
    /// Keyed by every collider currently in contact, including ones with no HapticVolume, so its
    /// count reflects all contacts.
    /// </summary>
    private Dictionary<ICollider, HapticSourceData> _sources = new Dictionary<ICollider, HapticSourceData>();

    protected abstract bool LocalUserShouldSample { get; }

    protected abstract bool LocalUserShouldSetupVisual { get; }

    protected abstract HapticPoint TargetHapticPoint { get; }

    /// <summary>
    /// Created on demand in OnChanges, and null again after UnregisterCollider or disposal.
    /// </summary>
    private SphereCollider _samplerCollider;

    /// <summary>
    /// Unregisters the local haptic sources from the currently registered point.
    /// </summary>
    protected void UnregisterSources()
    {
        // Entries are left in _sources, so ReRegisterSources can later register the same colliders
        // against whatever TargetHapticPoint returns at that time.
        var hapticPoint = TargetHapticPoint;

        foreach (var source in _sources)
        {
            // Colliders without a HapticVolume hold a default entry with nothing registered.
            if (source.Value.sampler != null)
            {
                hapticPoint.UnregisterSource(source.Value.volume, World);
            }
        }
    }

    /// <summary>
    /// Re-registers haptic sources for currently registered haptic point.
    /// </summary>
    protected void ReRegisterSources()
    {
        if (_sources.Count > 0)
        {
            var colliders = _sources.Keys.ToList();
            
            // Clearing first is required: OnContactStart uses Dictionary.Add, which throws if the
            // collider key is already present.
            _sources.Clear();

            foreach (var collider in colliders)
            {
                // The first argument is only used in OnContactStart's warning text, so null is
                // passed.
                OnContactStart(null!, collider);
            }
        }
    }

    protected override void OnDispose()
    {
        // The collider is only unregistered and its slot destroyed while the world is still alive.
        if (!World.IsDisposed)
        {
            UnregisterCollider();
        }
        
        _samplerCollider = null;
        _sources.Clear();
        base.OnDispose();
    }

    protected override void OnChanges()
    {
        base.OnChanges();

        if (LocalUserShouldSetupVisual)
        {
            if (ShowDebugVisual.Value)
            {
                if (_debugVisual.Target == null)
                {
                    var debugSlot = Slot.AddSlot("Debug");
                    debugSlot.PersistentSelf = false;

                    var material = debugSlot.AttachComponent<OverlayFresnelMaterial>();
                    DebugManager.SetupDebugMaterial(material);

                    var mesh = SlotMeshes.AttachSphere(debugSlot, 0f, material);
                    // The sphere is created with radius 0, which the drive from Radius immediately
                    // replaces.
                    mesh.Radius.DriveFrom(Radius);

                    _debugVisual.Target = material;
                    // Colours the new sphere right away to match the current contact count.
                    UpdateDebugVisual();
                }
            }
            else
            {
                _debugVisual.Target?.Slot?.Destroy();
            }
        }

        if (LocalUserShouldSample)
        {
            if (_samplerCollider == null)
            {
                var collider = Slot.AddLocalSlot("Collider");
                _samplerCollider = collider.AttachComponent<SphereCollider>();
                _samplerCollider.Radius.DriveFrom(Radius);
                // The three handlers attached below are detached again in UnregisterCollider
                // before the collider's slot is destroyed.
                _samplerCollider.Type.Value = ColliderType.HapticSampler;
                _samplerCollider.ContactStart += OnContactStart;
                _samplerCollider.ContactStay += OnContactStay;
                _samplerCollider.ContactEnd += OnContactEnd;
            }
        }
        else
        {
            if (_samplerCollider != null)
            {
                UnregisterCollider();
            }
        }
    }

    protected override void OnDestroy()
    {
        _debugVisual.Target?.Slot?.Destroy();
        base.OnDestroy();
    }

    private void OnContactStart(ICollider collider, ICollider other)
    {
        if (IsDisposed)
        {
            UniLog.Warning($"Running OnContactStart on a Disposed haptic point sampler.\nCollider: {collider}\nOther: {other}");
            return;
        }

        // The volume is looked up on the touched collider's own slot only.
        var otherHapticVolume = other.Slot.GetComponent<HapticVolume>();
        var targetHapticPoint = TargetHapticPoint;
        
        if (otherHapticVolume != null && targetHapticPoint != null)
        {
            // RegisterSource returns the per-contact sampler that later stay and end events act
            // on.
            var sampler = targetHapticPoint.RegisterSource(otherHapticVolume, otherHapticVolume.Sensation, otherHapticVolume.IntensitySampler);
            var sourceData = new HapticSourceData(sampler, otherHapticVolume);
            // The sampler gets its position and time before the entry is stored, so it is current
            // from the first contact.
            UpdateData(sourceData);
            _sources.Add(other, sourceData);
        }
        else
        {
            // This also happens when a volume exists but TargetHapticPoint is null, so such
            // contacts still count toward the debug colour.
            _sources.Add(other, default);
        }

        UpdateDebugVisual();
    }

    private void OnContactStay(ICollider collider, ICollider other)
    {
        if (IsDisposed)
        {
            UniLog.Warning($"Running OnContactStay on a Disposed haptic point sampler.\nCollider: {collider}\nOther: {other}");
            return;
        }

        // Default entries have a null sampler, so contacts without a registered volume are skipped
        // here.
        if (_sources.TryGetValue(other, out var source) && source.sampler != null)
        {
            UpdateData(source);
        }
    }

    private void UpdateData(HapticSourceData source)
    {
        var sampler = source.sampler;
        // Converts this slot's position from its parent's space into the volume slot's space; a
        // sampler sitting at the volume slot's origin yields zero.
        sampler.LocalPosition = Slot.Parent.LocalPointToSpace(Slot.LocalPosition, source.volume.Slot);
        source.sampler.PositionTime = DateTime.UtcNow;
    }

    private void OnContactEnd(ICollider collider, ICollider other)
    {
        if (_sources.TryGetValue(other, out var source))
        {
            if (source.sampler != null)
            {
                // Null-conditional, so a contact whose target point is gone still has its entry
                // removed.
                TargetHapticPoint?.UnregisterSource(source.volume, World);
            }

            _sources.Remove(other);
        }

        UpdateDebugVisual();
    }

    private void UpdateDebugVisual()
    {
        if (_debugVisual.Target != null)
        {
            // Cyan while any collider is in contact, grey otherwise, both at 0.73 alpha; the
            // colour change goes through RunSynchronously instead of being applied inline.
            RunSynchronously(() => GizmoHelper.SetMaterialColor(_debugVisual.Target, (_sources.Count > 0 ? colorX.Cyan : colorX.Gray).SetA(0.73f)));
        }
    }

    private void UnregisterCollider()
    {
        if (_samplerCollider != null)
        {
            _samplerCollider.ContactStart -= OnContactStart;
            _samplerCollider.ContactStay -= OnContactStay;
            _samplerCollider.ContactEnd -= OnContactEnd;
            // Destroys the local slot created in OnChanges together with the collider.
            _samplerCollider.Slot.Destroy();
            _samplerCollider = null;
        }
    }
}
