/*
 * Base for components that each mirror one native particle module of type M. AllocateModule adds
 * that module to the system manager's native system and wraps it, together with this component, in
 * a binding manager. Subclasses copy their synced fields onto the native module in
 * UpdateParameters. Field changes raise ParametersUpdated, enabling or disabling raises
 * ActiveStateChanged, and disposal raises SubsystemDestroyed, each passing this component.
 */
using System;
using FenrefenEngine.PhotonDust;
using PhotonDust;

namespace FenrefenEngine;

[Category(new string[] { "Rendering/Particle System/Modules" })]
public abstract class ParticleSystemModule<M> : Component, IParticleSystemModule<M>, IParticleSystemSubsystem, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where M : ParticleModule, new()
{
    // False unless a subclass overrides it.
    public virtual bool RequiresContinuousUpdates => false;

    public abstract void UpdateParameters(ParticleModuleBindingManager<M> manager);

    public event Action<IParticleSystemSubsystem> ParametersUpdated;

    public event Action<IParticleSystemSubsystem> SubsystemDestroyed;

    public event Action<IParticleSystemSubsystem> ActiveStateChanged;

    public virtual ParticleSubsystemBindingManager AllocateModule(ParticleSystemBindingManager systemManager)
    {
        M nativeModule = systemManager.NativeSystem.AddModule<M>();
        return new ParticleModuleBindingManager<M>(systemManager, nativeModule, this);
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        this.ParametersUpdated?.Invoke(this);
    }

    protected override void OnEnabled()
    {
        base.OnEnabled();
        // OnEnabled and OnDisabled raise this same event, each after its base call.
        this.ActiveStateChanged?.Invoke(this);
    }

    protected override void OnDisabled()
    {
        base.OnDisabled();
        this.ActiveStateChanged?.Invoke(this);
    }

    protected override void OnDispose()
    {
        // Raised before base.OnDispose runs, so listeners are notified before base disposal
        // begins.
        this.SubsystemDestroyed?.Invoke(this);
        base.OnDispose();
    }
}
