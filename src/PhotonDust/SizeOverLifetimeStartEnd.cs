/*
 * Passes per-axis start and end sizes to the native size-over-lifetime module. The defaults are
 * one on every axis at the start and zero at the end.
 */
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class SizeOverLifetimeStartEnd : ParticleSystemModule<global::PhotonDust.SizeOverLifetimeStartEnd>
{
	public readonly Sync<float3> StartSize;

	public readonly Sync<float3> EndSize;

	protected override void OnAwake()
	{
		base.OnAwake();
		StartSize.Value = float3.One;
		EndSize.Value = float3.Zero;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SizeOverLifetimeStartEnd> manager)
	{
		manager.NativeModule.StartSize = StartSize;
		manager.NativeModule.EndSize = EndSize;
	}
}
