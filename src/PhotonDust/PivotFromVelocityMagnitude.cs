using Elements.Core;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Sets each particle's pivot to PivotBaseOffset times its speed.
/// </summary>
public class PivotFromVelocityMagnitude : ParticleSystemModule<global::PhotonDust.PivotFromVelocityMagnitude>
{
	public readonly Sync<float3> PivotBaseOffset;

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.PivotFromVelocityMagnitude> manager)
	{
		manager.NativeModule.PivotBaseOffset = PivotBaseOffset;
	}
}
