/*
 * Configures the native birth sub-emitter with an emission count range, default 1 to 5, plus
 * shared sub-emission parameters, refreshing both on every parameter update.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class ParticleBirthSubEmitter : ParticleSystemModule<global::PhotonDust.ParticleBirthSubEmitter>
{
	public readonly Sync<int> EmitMin;

	public readonly Sync<int> EmitMax;

	public readonly SubEmissionParametersWithDirection<global::PhotonDust.SubEmissionParametersWithDirection> Parameters;

	protected override void OnAwake()
	{
		base.OnAwake();
		EmitMin.Value = 1;
		EmitMax.Value = 5;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ParticleBirthSubEmitter> manager)
	{
		// Swaps the bounds when they are reversed, so the native module always gets min ≤ max; for
		// example, 7 and 3 are sent as 3 and 7.
		if (EmitMin <= EmitMax)
		{
			manager.NativeModule.EmitMin = EmitMin;
			manager.NativeModule.EmitMax = EmitMax;
		}
		else
		{
			manager.NativeModule.EmitMin = EmitMax;
			manager.NativeModule.EmitMax = EmitMin;
		}
		Parameters.Assign(manager.NativeModule.Parameters);
	}
}
