/*
 * Drives the native 3D texture force module with the texture data, force mode, strength, scale,
 * offset, colour bias and colour scale. All values are copied on each parameter update.
 */
using System;
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class Texture3D_Force : ParticleSystemModule<global::PhotonDust.Texture3D_Force>
{
	public readonly AssetRef<Texture3D> Texture3D;

	public readonly Sync<ForceMode> Mode;

	[Range(-25f, 25f, "0.00")]
	public readonly Sync<float> Strength;

	public readonly Sync<float3> Scale;

	public readonly Sync<float3> Offset;

	public readonly Sync<float> ColorBias;

	public readonly Sync<float> ColorScale;

	protected override void OnAwake()
	{
		base.OnAwake();
		Scale.Value = float3.One;
		Strength.Value = 1f;
		ColorBias.Value = -0.5f;
		// The defaults are a bias of -0.5 and a scale of 2, with strength 1 and unit scale.
		ColorScale.Value = 2f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.Texture3D_Force> manager)
	{
		// When no asset is assigned or its data is not loaded, null is sent.
		manager.NativeModule.Texture3D = Texture3D.Asset?.Data;
		manager.NativeModule.Mode = Mode;
		manager.NativeModule.Strength = Strength;
		// Offset and Scale are sent unconverted, in the native module's own units.
		manager.NativeModule.Offset = Offset;
		manager.NativeModule.Scale = Scale;
		manager.NativeModule.ColorBias = ColorBias;
		manager.NativeModule.ColorScale = ColorScale;
	}
}
