/*
 * Mirrors the simplex turbulence settings onto the native module on each parameter update. Values
 * are copied directly, without space conversion or clamping.
 */
using System;
using PhotonDust;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class SimplexTurbulentForce : ParticleSystemModule<global::PhotonDust.SimplexTurbulentForce>
{
	public readonly Sync<ForceMode> Mode;

	[Range(-25f, 25f, "0.00")]
	public readonly Sync<float> Strength;

	[Range(-128f, 128f, "0.00")]
	public readonly Sync<float> GlobalNoiseOffset;

	public readonly Sync<float3> Scale;

	public readonly Sync<float3> Offset;

	[Range(-128f, 128f, "0.00")]
	public readonly Sync<float> X_NoiseOffset;

	[Range(-128f, 128f, "0.00")]
	public readonly Sync<float> Y_NoiseOffset;

	[Range(-128f, 128f, "0.00")]
	public readonly Sync<float> Z_NoiseOffset;

	protected override void OnAwake()
	{
		base.OnAwake();
		Scale.Value = float3.One;
		Strength.Value = 1f;
		// The Y and Z offsets start at opposite ends of their ±128 range, while X stays at 0, so
		// the three axes start from different offsets.
		Y_NoiseOffset.Value = 128f;
		Z_NoiseOffset.Value = -128f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.SimplexTurbulentForce> manager)
	{
		// Unlike the force modules that use an override space, Offset and Scale are sent raw, with
		// no conversion into the target space.
		manager.NativeModule.Mode = Mode;
		manager.NativeModule.Strength = Strength;
		manager.NativeModule.Offset = Offset;
		manager.NativeModule.Scale = Scale;
		manager.NativeModule.GlobalNoiseOffset = GlobalNoiseOffset;
		manager.NativeModule.X_NoiseOffset = X_NoiseOffset;
		manager.NativeModule.Y_NoiseOffset = Y_NoiseOffset;
		manager.NativeModule.Z_NoiseOffset = Z_NoiseOffset;
	}
}
