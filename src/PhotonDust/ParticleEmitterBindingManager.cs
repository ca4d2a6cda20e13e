/*
 * Base for emitter bindings: subclasses supply emission counting, and any mapping change is
 * reported to the owning binding manager's emitter mapping.
 */
using System.Runtime.CompilerServices;
using Renderite.Shared;
namespace FenrefenEngine.PhotonDust;
public abstract class ParticleEmitterBindingManager : ParticleSubsystemBindingManager
{
	public abstract void UpdateEmissionCount();

	public ParticleEmitterBindingManager(ParticleSystemBindingManager bindingManager, IParticleSystemSubsystem subsystem)
		: base(bindingManager, subsystem)
	{
	}

	protected override void OnMarkMappingDirty()
	{
		BindingManager.MarkEmitterMappingDirty();
	}
}
