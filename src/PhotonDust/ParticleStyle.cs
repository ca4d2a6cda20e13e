using PhotonDust;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// What the particles of the systems that use it look like and do: the modules (initializers,
/// simulators, renderer modules) in their order, the main renderer, and how the system's scale
/// carries over to its particles.
/// </summary>
[Category("Rendering/Particle System")]
public class ParticleStyle : Component
{
	public readonly SyncRefList<IParticleSystemSubsystem> Modules;

	public readonly SyncRef<IParticleRenderer> Renderer;

	/// <summary>Whether particle sizes follow the scale of the system's slot.</summary>
	public readonly Sync<bool> UseSystemLocalScale;

	/// <summary>Whether particles turn with the system's slot (read by the legacy alignment adapter).</summary>
	public readonly Sync<bool> UseSystemLocalRotation;

	public readonly Sync<ScaleMultiplierMode> ParticleScaleMode;

	protected override void OnAwake()
	{
		base.OnAwake();
		ParticleScaleMode.Value = ScaleMultiplierMode.Multiply;
	}

	/// <summary>Attaches a module (to the given slot, or this one) and lists it last.</summary>
	public M AddModule<M>(Slot slot = null) where M : Component, IParticleSystemSubsystem, new()
	{
		M module = (slot ?? Slot).AttachComponent<M>();
		Modules.Add(module);
		return module;
	}
}
