/*
 * Base for particle renderers that also act as native particle-system modules, pairing a native
 * module type M with render data D. AllocateModule adds an M to the native system and wraps it in
 * a binding manager tied to this component. SetupVisuals later fetches that manager into the
 * render data. Lifecycle hooks raise events for parameter changes, enabling, disabling and
 * disposal.
 */
using System;

namespace FenrefenEngine.PhotonDust;

[Category("Rendering/Particle System/Modules")]
public abstract class ParticleSystemRendererModule<M, D> : ParticleRenderer<D>, IParticleSystemModule<M>, IParticleSystemSubsystem, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable where M : global::PhotonDust.ParticleModule, new() where D : ParticleSystemRendererModule<M, D>.ModuleRenderData, new()
{
	public class ModuleRenderData : RenderData
	{
		public ParticleModuleBindingManager<M> ModuleManager { get; internal set; }
	}

	public event Action<IParticleSystemSubsystem> ActiveStateChanged;

	public event Action<IParticleSystemSubsystem> ParametersUpdated;

	public event Action<IParticleSystemSubsystem> SubsystemDestroyed;

	public virtual bool RequiresContinuousUpdates => false;

	protected override void SetupVisuals(D data)
	{
		// The cast expects the system manager to return the manager made by AllocateModule for
		// this component; any other type throws InvalidCastException.
		data.ModuleManager = (ParticleModuleBindingManager<M>)data.Manager.GetModuleManager(this);
	}

	public abstract void UpdateParameters(ParticleModuleBindingManager<M> manager);

	public virtual ParticleSubsystemBindingManager AllocateModule(ParticleSystemBindingManager systemManager)
	{
		// Each call adds another native module instance to the system.
		M nativeModule = systemManager.NativeSystem.AddModule<M>();
		return new ParticleModuleBindingManager<M>(systemManager, nativeModule, this);
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		this.ParametersUpdated?.Invoke(this);
	}

	protected override void OnDispose()
	{
		// The event is raised before base disposal, so handlers run while the component is not yet
		// torn down.
		this.SubsystemDestroyed?.Invoke(this);
		base.OnDispose();
	}

	/// <summary>
	/// Disabling and enabling both raise the same event, so handlers must read the current state
	/// themselves.
	/// </summary>
	protected override void OnDisabled()
	{
		base.OnDisabled();
		this.ActiveStateChanged?.Invoke(this);
	}

	protected override void OnEnabled()
	{
		base.OnEnabled();
		this.ActiveStateChanged?.Invoke(this);
	}
}
