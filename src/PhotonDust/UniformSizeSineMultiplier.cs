/*
 * Passes a scalar sine speed, offset and multiplier bounds to the native module, copying them
 * unchanged on each parameter update.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class UniformSizeSineMultiplier : ParticleSystemModule<global::PhotonDust.UniformSizeSineMultiplier>
{
	public readonly Sync<float> Speed;

	public readonly Sync<float> Offset;

	public readonly Sync<float> MinMultiplier;

	public readonly Sync<float> MaxMultiplier;

	protected override void OnAwake()
	{
		base.OnAwake();
		Speed.Value = 1f;
		// The defaults keep the multiplier between 0.9 and 1.1, with speed 1 and offset 0.
		MinMultiplier.Value = 0.9f;
		MaxMultiplier.Value = 1.1f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.UniformSizeSineMultiplier> manager)
	{
		// Min and max are sent as given, with no swap like the one the sub-emitters apply to their
		// counts.
		manager.NativeModule.Speed = Speed;
		manager.NativeModule.Offset = Offset;
		manager.NativeModule.MinMultiplier = MinMultiplier;
		manager.NativeModule.MaxMultiplier = MaxMultiplier;
	}
}
