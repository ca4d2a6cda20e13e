/*
 * Copies per-axis sine speed, offset and multiplier bounds to the native module.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class SizeSineMultiplier : ParticleSystemModule<global::PhotonDust.SizeSineMultiplier>
{
	public readonly Sync<float3> Speed;

	public readonly Sync<float3> Offset;

	public readonly Sync<float3> MinMultiplier;

	public readonly Sync<float3> MaxMultiplier;

	/// <summary>
	/// No defaults are set, unlike the uniform variant, so all four vectors keep their initial Sync
	/// values.
	/// </summary>
	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SizeSineMultiplier> manager)
	{
		manager.NativeModule.Speed = Speed;
		manager.NativeModule.Offset = Offset;
		manager.NativeModule.MinMultiplier = MinMultiplier;
		manager.NativeModule.MaxMultiplier = MaxMultiplier;
	}
}
