/*
 * Keeps a native PhotonDust particle system in step with its binding-side ParticleSystem. It maps
 * each usable style module and each active emitter to a subsystem binding manager, and gives
 * renderer modules their own visual slots. Sync is the per-step entry point: it rebuilds mappings
 * only when they are flagged dirty, repairs renderer visuals, flushes parameter changes, and then
 * passes emission counts to the native emitters. The render spans and the upload message expose
 * the native buffers trimmed to the live particle count. Dispose tears down every subsystem and
 * renderer and can run only once.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using PhotonDust;
using Pool = Elements.Core.Pool;
using Renderite.Shared;

#nullable enable
namespace FenrefenEngine.PhotonDust;

public class ParticleSystemBindingManager : IDisposable
{
    public global::PhotonDust.ParticleSystem NativeSystem { get; private set; }
    public ParticleSystem BindingSystem { get; private set; }

    public int RendererModuleCount => rendererModules.Count;

    public int Count => NativeSystem.ParticleCount;

    public int2 FrameGridSize => NativeSystem.FrameGridSize;

    public Span<float3> Positions => FilterSpan(NativeSystem.RenderPositions);

    public Span<floatQ> Rotations => FilterSpan(NativeSystem.RenderRotations);

    public Span<float3> Scales => FilterSpan(NativeSystem.RenderSizes);

    public Span<color> Colors => FilterSpan(NativeSystem.RenderColors);

    public Span<ushort> FrameIndexes => FilterSpan(NativeSystem.RenderFrameIndexes);

    public IBackingMemoryBuffer RawData => NativeSystem.RawData;

    public int PositionsOffset => NativeSystem.PositionsOffset;
    public int RotationsOffset => NativeSystem.RotationsOffset;
    public int SizesOffset => NativeSystem.SizesOffset;
    public int ColorsOffset => NativeSystem.ColorsOffset;
    public int FrameIndexesOffset => NativeSystem.FrameIndexesOffset;

    public bool ModuleMappingDirty { get; private set; } = true;
    public bool EmitterMappingDirty { get; private set; } = true;

    HashSet<IParticleSystemSubsystem> moduleActiveStateListeners = new HashSet<IParticleSystemSubsystem>();
    List<ParticleSubsystemBindingManager> _dirtySubsystems = new List<ParticleSubsystemBindingManager>();
    Dictionary<IParticleSystemSubsystem, ParticleSubsystemBindingManager> moduleMapping = new Dictionary<IParticleSystemSubsystem, ParticleSubsystemBindingManager>();
    Dictionary<IParticleSystemSubsystem, ParticleEmitterBindingManager> emitterMapping = new Dictionary<IParticleSystemSubsystem, ParticleEmitterBindingManager>();
    HashSet<ParticleSubsystemBindingManager> continuousUpdateSubsystems = new HashSet<ParticleSubsystemBindingManager>();

    Dictionary<IParticleRenderer, Slot> rendererModules = new Dictionary<IParticleRenderer, Slot>();

    public ParticleSystemBindingManager(ParticleSystem system)
    {
        // The render system becomes the buffer allocator only when a renderer exists; otherwise
        // the native system receives null.
        IBackingBufferAllocator? allocator = null;
        var renderSystem = system.Engine.RenderSystem;
        if (renderSystem.HasRenderer)
            allocator = renderSystem;

        this.BindingSystem = system;
        this.NativeSystem = new global::PhotonDust.ParticleSystem(RandomX.Int, allocator);
    }

    public void InvalidateAllEmitters()
    {
        foreach (KeyValuePair<IParticleSystemSubsystem, ParticleEmitterBindingManager> emitter in this.emitterMapping)
        {
            // Only emitters that are not already dirty are marked, so each one is marked at most
            // once.
            if(emitter.Value.ParametersDirty == false)
                emitter.Value.MarkParametersDirty();
        }
    }

    public void Sync()
    {
        // Mappings are rebuilt first so that the later steps see the current set of managers.
        // Emission counts go last, after all parameters have been pushed.
        if (ModuleMappingDirty)
            SyncModuleMapping();
        if(EmitterMappingDirty)
            SyncEmitterMapping();
        ValidateRenderModules();
        SyncSubsystemParameters();
        UpdateContinuousModules();
        UpdateEmitterCounts();
    }

    public void ValidateRenderModules()
    {
        List<IParticleRenderer>? toReplace = null;

        foreach (KeyValuePair<IParticleRenderer,Slot> rendererModule in rendererModules)
        {
            // A renderer that is still alive but whose visual slot was removed needs new visuals.
            // Such renderers are collected first because replacing dictionary values during
            // enumeration would invalidate the enumerator.
            if(!rendererModule.Key.IsRemoved && rendererModule.Value.IsRemoved)
            {
                if (toReplace == null)
                    toReplace = new List<IParticleRenderer>();
                
                toReplace.Add(rendererModule.Key);
            }
        }

        if (toReplace != null)
        {
            foreach (IParticleRenderer item in toReplace)
            {
                // The old registration is dropped before SetupVisuals creates the replacement
                // slot.
                item.Unregister(this);
                rendererModules[item] = item.SetupVisuals(this);
            }
        }
    }

    public void UpdateRendererModuleSpace()
    {
        // The keys are copied because the loop reassigns dictionary values.
        foreach (IParticleRenderer renderer in new List<IParticleRenderer>(rendererModules.Keys))
        {
            renderer.Unregister(this);
            rendererModules[renderer] = renderer.SetupVisuals(this);
        }
    }

    public void SetRenderersActive(bool active)
    {
        foreach (KeyValuePair<IParticleRenderer,Slot> rendererModule in rendererModules)
        {
            rendererModule.Value.ActiveSelf = active;
        }
    }

    public void UpdateVisuals(Action<IParticleRenderer> onSubmitted)
    {
        foreach (KeyValuePair<IParticleRenderer, Slot> rendererModule in rendererModules)
        {
            rendererModule.Key.UpdateVisuals(this, onSubmitted);
        }
    }

    public ParticleSubsystemBindingManager GetModuleManager(IParticleSystemSubsystem bindingModule)
    {
        // The Dictionary indexer throws KeyNotFoundException when the subsystem has no manager.
        return moduleMapping[bindingModule];
    }

    public ParticleModuleBindingManager<M>? TryGetModule<M>() where M : global::PhotonDust.ParticleModule
    {
        // Returns the first manager of the requested type in dictionary enumeration order, or null
        // when none matches.
        foreach (var item in moduleMapping)
        {
            if (item.Value is ParticleModuleBindingManager<M> manager)
                return manager;
        }

        return null;
    }

    private void UpdateEmitterCounts()
    {
        foreach (KeyValuePair<IParticleSystemSubsystem,ParticleEmitterBindingManager> item in emitterMapping)
        {
            item.Value.UpdateEmissionCount();
        }
    }

    private void UpdateContinuousModules()
    {
        foreach (var subsystem in continuousUpdateSubsystems)
        {
            subsystem.UpdateParameters();
        }
    }
    
    private void SyncSubsystemParameters()
    {
        foreach (var subsystem in _dirtySubsystems)
        {
            subsystem.UpdateParameters();
        }
        // The list is cleared after the flush, so a subsystem is updated once for each time it was
        // registered.
        _dirtySubsystems.Clear();
    }

    void SyncModuleMapping()
    {
        // The flag is cleared first. With no style target, every module binding is torn down.
        ModuleMappingDirty = false;
        var style = BindingSystem.Style.Target;
        if (style == null)
        {
            ClearAllModules();
            return;
        }

        // Listeners are attached to every non-null style module, including disabled ones. Enabling
        // a disabled module therefore still raises the event that marks the mapping dirty.
        SyncActiveStateListeners(moduleActiveStateListeners, ModuleActiveStateChanged, style.Modules);
        // Modules pass removeDisabled as true so disabled modules get no manager. Emitters pass
        // false because ActiveEmitters already supplies the set to bind.
        SyncSubsystemMapping(moduleMapping, style.Modules, true);
    }
    
    void SyncEmitterMapping()
    {
        EmitterMappingDirty = false;
        SyncSubsystemMapping(emitterMapping, BindingSystem.ActiveEmitters, false);
    }

    void SyncActiveStateListeners<S>(HashSet<IParticleSystemSubsystem> activeStateListeners, Action<IParticleSystemSubsystem> activeStateEvent, IEnumerable<S> subsystems) 
        where S : IParticleSystemSubsystem
    {
        // oldListeners starts as a copy of the current listeners, and every subsystem still
        // present is removed from it. For example, with listeners {A,B} and modules [B,C]: C is
        // subscribed, A is unsubscribed, and B is left untouched.
        HashSet<IParticleSystemSubsystem> oldListeners = Pool.BorrowHashSet<IParticleSystemSubsystem>();

        foreach (var item in activeStateListeners)
        {
            oldListeners.Add(item);
        }

        foreach (var item in subsystems)
        {
            if(item == null)
                continue;
            
            if(oldListeners.Remove(item) == false)
            {
                activeStateListeners.Add(item);
                item.ActiveStateChanged += activeStateEvent;
            }
        }

        foreach (var item in oldListeners)
        {
            item.ActiveStateChanged -= activeStateEvent;
            activeStateListeners.Remove(item);
        }
        
        Pool.Return(ref oldListeners);
    }

    void SyncSubsystemMapping<M,S>(Dictionary<IParticleSystemSubsystem, M> subsystemMapping, IEnumerable<S> subsystems, bool removeDisabled)
        where M : ParticleSubsystemBindingManager
        where S : IParticleSystemSubsystem
    {
        // This is a mark-and-sweep pass: all managers are cleared here, the ones seen below are
        // marked, and the rest are removed afterwards.
        foreach (KeyValuePair<IParticleSystemSubsystem, M> item in subsystemMapping)
        {
            item.Value.IsInUse = false;
        }

        // The index counts only the subsystems that are kept, so skipped entries leave no gaps.
        // For example, [A, disabled B, C] gives A=0 and C=1.
        int index = 0;
        foreach (var subsystem in subsystems)
        {
            if(subsystem == null || subsystem.IsRemoved || (removeDisabled && subsystem.Enabled == false))
                continue;

            if(!subsystemMapping.TryGetValue(subsystem, out var manager))
            {
                // The cast throws InvalidCastException if AllocateModule returns a manager of
                // another type.
                manager = (M)subsystem.AllocateModule(this);
                subsystemMapping.Add(subsystem, manager);

                if (subsystem.RequiresContinuousUpdates)
                    continuousUpdateSubsystems.Add(manager);

                //do some manager specific stuff for renderer modules
                if (subsystem is IParticleRenderer renderer)
                {
                    Slot visualSlot = renderer.SetupVisuals(this);
                    // New visuals start active or inactive to match the binding system's
                    // ShouldBeActive.
                    visualSlot.ActiveSelf = BindingSystem.ShouldBeActive;
                    rendererModules.Add(renderer, visualSlot);
                }
            }

            manager.IsInUse = true;
            manager.Index = index++;
        }

        // Keys are collected and removed after the loop because the dictionary cannot change while
        // it is being enumerated.
        List<IParticleSystemSubsystem>? toRemove = null;
        foreach (var item in subsystemMapping)
        {
            if(item.Value.IsInUse)
                continue;
            
            if(toRemove == null)
                toRemove = Pool.BorrowList<IParticleSystemSubsystem>();

            toRemove.Add(item.Key);
            
            // Continuous-update registrations are dropped here so that UpdateContinuousModules
            // stops touching removed managers.
            if(item.Key.RequiresContinuousUpdates)
                continuousUpdateSubsystems.Remove(item.Value);
            
            //do some manager specific stuff for renderer modules
            if (item.Key is IParticleRenderer renderer)
            {
                renderer.Unregister(this);
                rendererModules.Remove(renderer);
            }
                
            item.Value.Remove();
        }
        
        if (toRemove != null)
        {
            foreach (IParticleSystemSubsystem item in toRemove)
            {
                subsystemMapping.Remove(item);
            }
            Pool.Return(ref toRemove);
        }
    }

    void ClearAllSubsystems<M>(Dictionary<IParticleSystemSubsystem, M> subsystemMapping, HashSet<IParticleSystemSubsystem>? stateListeners, Action<IParticleSystemSubsystem>? activeStateEvent) 
        where M : ParticleSubsystemBindingManager
    {
        // Emitters pass null here, so they have no handlers to detach.
        if (stateListeners != null)
        {
            foreach (IParticleSystemSubsystem item in stateListeners)
            {
                item.ActiveStateChanged -= activeStateEvent;
            }
        }

        foreach (KeyValuePair<IParticleSystemSubsystem, M> item in subsystemMapping)
        {
            // HashSet.Remove does nothing for a manager that was never registered, so no
            // RequiresContinuousUpdates check is needed.
            continuousUpdateSubsystems.Remove(item.Value);

            if (item.Key is IParticleRenderer renderer)
            {
                renderer.Unregister(this);
                rendererModules.Remove(renderer);
            }

            item.Value.Remove();
        }

        stateListeners?.Clear();
        subsystemMapping.Clear();
    }

    void ClearAllModules()
    {
        ClearAllSubsystems(moduleMapping, moduleActiveStateListeners, ModuleActiveStateChanged);
    }

    void ClearAllEmitters()
    {
        ClearAllSubsystems<ParticleEmitterBindingManager>(emitterMapping, null, null);
    }

    internal void RegisterDirtySubsystem(ParticleSubsystemBindingManager subsystem)
    {
        // Managers queued here receive UpdateParameters on the next Sync.
        _dirtySubsystems.Add(subsystem);
    }

    void ModuleActiveStateChanged(IParticleSystemSubsystem module)
    {
        MarkModuleMappingDirty();
    }

    void EmitterActiveStateChanged(IParticleSystemSubsystem emitter)
    {
        MarkEmitterMappingDirty();
    }

    internal void MarkModuleMappingDirty() => ModuleMappingDirty = true;
    internal void MarkEmitterMappingDirty() => EmitterMappingDirty = true;

    Span<T> FilterSpan<T>(Span<T> span)
    {
        // Empty spans are returned unchanged. Otherwise only the first Count entries are live; for
        // example, a 1024-entry buffer holding 300 particles yields its first 300 entries.
        if (span.IsEmpty)
            return span;
        return span.Slice(0, this.Count);
    }

    public PointRenderBufferUpload GenerateUploadMessage()
    {
        // The buffer descriptor is filled only when RawData is a SharedMemoryBlockLease<byte>; any
        // other backing sends the default value.
        return new PointRenderBufferUpload()
        {
            count = this.Count,
            frameGridSize = FrameGridSize,
            positionsOffset = PositionsOffset,
            rotationsOffset = RotationsOffset,
            sizesOffset = SizesOffset,
            colorsOffset = ColorsOffset,
            frameIndexesOffset = FrameIndexesOffset,
            buffer = (this.RawData is SharedMemoryBlockLease<byte> lease) ? lease.Descriptor : default
        };
    }

    public void Dispose()
    {
        // A null rendererModules marks the manager as disposed, so a second Dispose call throws.
        if(this.rendererModules == null)
            throw new InvalidOperationException("Manager has already been disposed");

        // Clearing modules and emitters also unregisters the renderers among them. The loop below
        // unregisters any renderer entries that remain.
        ClearAllModules();
        ClearAllEmitters();

        foreach (var item in rendererModules)
        {
            item.Key.Unregister(this);
        }
        rendererModules = null!;
        // The native system is disposed last, after all bindings have been detached from it.
        this.NativeSystem.ThreadSafeDispose();
    }
}
