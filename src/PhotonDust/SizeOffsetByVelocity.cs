/*
 * Copies velocity-driven size settings to the native module: a per-axis velocity multiplier and
 * two clamp ranges, one for the offset and one for the resulting size. All values are sent
 * unchanged on each parameter update.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class SizeOffsetByVelocity : ParticleSystemModule<global::PhotonDust.SizeOffsetByVelocity>
{
	public readonly Sync<float3> VelocityMultiplier;

	public readonly Sync<float3> OffsetClampMin;

	public readonly Sync<float3> OffsetClampMax;

	public readonly Sync<float3> ResultClampMin;

	public readonly Sync<float3> ResultClampMax;

	protected override void OnAwake()
	{
		base.OnAwake();
		// The default multiplier is zero on X and Z and one on Y.
		VelocityMultiplier.Value = new float3(0f, 1f, 0f);
		// By default the offset is unbounded on every axis, while the result is bounded only from
		// below, at zero.
		OffsetClampMin.Value = float3.NegativeInfinity;
		OffsetClampMax.Value = float3.PositiveInfinity;
		ResultClampMin.Value = float3.Zero;
		ResultClampMax.Value = float3.PositiveInfinity;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SizeOffsetByVelocity> manager)
	{
		manager.NativeModule.VelocityMultiplier = VelocityMultiplier;
		manager.NativeModule.OffsetClampMin = OffsetClampMin;
		manager.NativeModule.OffsetClampMax = OffsetClampMax;
		manager.NativeModule.ResultClampMin = ResultClampMin;
		manager.NativeModule.ResultClampMax = ResultClampMax;
	}
}
