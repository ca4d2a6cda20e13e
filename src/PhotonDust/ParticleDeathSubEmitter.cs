/*
 * Configures the native death sub-emitter with an emission count range and shared sub-emission
 * parameters. Both defaults and handling match the birth sub-emitter.
 */
using Elements.Data;
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

[OldTypeName("FenrefenEngine.PhotonDust.ParticleDeathSubemitter", null)]
public class ParticleDeathSubEmitter : ParticleSystemModule<global::PhotonDust.ParticleDeathSubEmitter>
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

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ParticleDeathSubEmitter> manager)
	{
		// Reversed bounds are swapped before sending, so min never exceeds max; for example, min 6
		// and max 2 become 2 and 6, while equal values pass through unchanged.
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
