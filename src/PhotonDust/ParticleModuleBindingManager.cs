/*
 * Binds one native particle module to its binding-side module. Through the shared subsystem base,
 * it passes order changes, parameter refreshes, removal and mapping-dirty notifications on to the
 * native module and the owning system manager.
 */
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class ParticleModuleBindingManager<M> : ParticleSubsystemBindingManager where M : ParticleModule
{
	public M NativeModule { get; private set; }

	public IParticleSystemModule<M> BindingModule { get; private set; }

	public override IParticleSystemSubsystem Subsystem => BindingModule;

	public override int Index
	{
		set
		{
			NativeModule.OrderOffset = value;
		}
	}

	public ParticleModuleBindingManager(ParticleSystemBindingManager bindingManager, M nativeModule, IParticleSystemModule<M> bindingModule)
		: base(bindingManager, bindingModule)
	{
		// Both properties must be set before UpdateParameters, because OnUpdateParameters reads
		// BindingModule.
		NativeModule = nativeModule;
		BindingModule = bindingModule;
		// Pushes parameters once at construction, while IsRemoved is still false, so the native
		// module starts in sync.
		UpdateParameters();
	}

	protected override void OnMarkMappingDirty()
	{
		BindingManager.MarkModuleMappingDirty();
	}

	protected override void OnUpdateParameters()
	{
		BindingModule.UpdateParameters(this);
	}

	protected override void OnRemove()
	{
		BindingManager.NativeSystem.RemoveModule(NativeModule);
	}
}
