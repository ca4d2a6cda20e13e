using Elements.Core;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Multiplies particle size, on the masked axes, by speed times VelocityMultiplier, with the
/// multiplier kept between the clamps.
/// </summary>
public class SizeMultiplierByVelocity : ParticleSystemModule<global::PhotonDust.SizeMultiplierByVelocity>
{
	public readonly Sync<float3> VelocityMultiplier;

	public readonly Sync<float3> MultiplierClampMin;

	public readonly Sync<float3> MultiplierClampMax;

	public readonly Sync<bool3> VelocityMask;

	protected override void OnAwake()
	{
		base.OnAwake();
		VelocityMultiplier.Value = float3.One;
		MultiplierClampMax.Value = float3.PositiveInfinity;
		VelocityMask.Value = new bool3(true, true, true);
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SizeMultiplierByVelocity> manager)
	{
		manager.NativeModule.VelocityMultiplier = VelocityMultiplier;
		manager.NativeModule.MultiplierClampMin = MultiplierClampMin;
		manager.NativeModule.MultiplierClampMax = MultiplierClampMax;
		manager.NativeModule.VelocityMask = VelocityMask;
	}
}
