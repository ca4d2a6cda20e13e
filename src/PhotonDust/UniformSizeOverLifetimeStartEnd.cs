/*
 * Single-value counterpart of SizeOverLifetimeStartEnd: it sends one start size and one end size
 * to the native module, defaulting to 1 and 0, without clamping.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class UniformSizeOverLifetimeStartEnd : ParticleSystemModule<global::PhotonDust.UniformSizeOverLifetimeStartEnd>
{
	public readonly Sync<float> StartSize;

	public readonly Sync<float> EndSize;

	protected override void OnAwake()
	{
		base.OnAwake();
		StartSize.Value = 1f;
		EndSize.Value = 0f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.UniformSizeOverLifetimeStartEnd> manager)
	{
		manager.NativeModule.StartSize = StartSize;
		manager.NativeModule.EndSize = EndSize;
	}
}
