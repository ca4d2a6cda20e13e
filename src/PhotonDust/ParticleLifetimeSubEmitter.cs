/*
 * Drives the native lifetime sub-emitter with an emission rate, default 10, and shared
 * sub-emission parameters.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class ParticleLifetimeSubEmitter : ParticleSystemModule<global::PhotonDust.ParticleLifetimeSubEmitter>
{
	public readonly Sync<float> Rate;

	public readonly SubEmissionParametersWithDirection<global::PhotonDust.SubEmissionParametersWithDirection> Parameters;

	protected override void OnAwake()
	{
		base.OnAwake();
		Rate.Value = 10f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ParticleLifetimeSubEmitter> manager)
	{
		// Rate is sent without clamping, so zero or negative values reach the native module as
		// they are.
		manager.NativeModule.Rate = Rate;
		Parameters.Assign(manager.NativeModule.Parameters);
	}
}
