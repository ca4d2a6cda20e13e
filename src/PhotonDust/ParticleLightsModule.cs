/*
 * Binds a native particle lights module to a template light and renders the resulting per-particle
 * lights. UpdateParameters pushes the ratio, distribution, follower cap and the template's color,
 * intensity, range and angle, with multipliers, to the native module. SetupVisuals attaches a
 * local lights buffer renderer, UpdateRenderer copies the template's type, shadow and cookie
 * settings onto it, and UpdateVisuals submits the native module's light data through it.
 * SetupVisuals has to run before the other two, since both use the renderer it stores.
 */
using System;
using Elements.Core;

namespace FenrefenEngine.PhotonDust;

public class ParticleLightsModule : ParticleSystemRendererModule<global::PhotonDust.ParticleLightsModule, ParticleLightsModule.LightsRenderData>
{
	/// <summary>
	/// Exposes the native module's light count and raw light bytes as the buffer source that the
	/// renderer submits.
	/// </summary>
	public class LightsRenderData : ModuleRenderData, ILightsBufferSource
	{
		public LocalLightsBufferRenderer renderer;

		public int LightsCount => ModuleManager.NativeModule.LightsCount;

		/// <summary>
		/// The as cast yields null when the native data is not a byte lease.
		/// </summary>
		public SharedMemoryBlockLease<byte> RawData => ModuleManager.NativeModule.RawLightsData as SharedMemoryBlockLease<byte>;
	}

	public readonly RelayRef<Light> TemplateLight;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> LightsRatio;

	public readonly Sync<global::PhotonDust.ParticleFollowerDistribution> Distribution;

	public readonly Sync<int> MaxLights;

	public readonly Sync<bool> MultiplyColorByParticle;

	public readonly Sync<bool> MultiplyIntensityByAlpha;

	public readonly Sync<bool> MultiplyRangeBySize;

	public readonly Sync<global::PhotonDust.ParticleLightsModule.AngleMultiplier> AngleMultiplier;

	public readonly Sync<float> RangeMultiplier;

	public readonly Sync<float> IntensityMultiplier;

	protected override void OnAwake()
	{
		base.OnAwake();
		LightsRatio.Value = 1f;
		Distribution.Value = global::PhotonDust.ParticleFollowerDistribution.Random;
		MaxLights.Value = 32;
		MultiplyColorByParticle.Value = true;
		MultiplyIntensityByAlpha.Value = true;
		MultiplyRangeBySize.Value = true;
		AngleMultiplier.Value = global::PhotonDust.ParticleLightsModule.AngleMultiplier.None;
		RangeMultiplier.Value = 1f;
		IntensityMultiplier.Value = 1f;
	}

	public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.ParticleLightsModule> manager)
	{
		global::PhotonDust.ParticleLightsModule nativeModule = manager.NativeModule;
		// Out-of-range ratios are clamped, so 1.5 becomes 1 and -0.2 becomes 0.
		nativeModule.Ratio = ((float)LightsRatio).Clamp01();
		nativeModule.Distribution = Distribution;
		// A negative cap becomes 0.
		nativeModule.MaxFollowers = Math.Max(0, MaxLights);
		Light target = TemplateLight.Target;
		// Without a template light, intensity, range and angle fall to 0 and color falls to black.
		float templateIntensity = target?.Intensity.Value ?? 0f;
		float templateRange = target?.Range.Value ?? 0f;
		nativeModule.BaseColor = (target?.Color.Value ?? colorX.Black).ToProfile(Renderite.Shared.ColorProfile.sRGB);
		// A template intensity of 2 with a multiplier of 1.5 gives a base intensity of 3.
		nativeModule.BaseIntensity = templateIntensity * IntensityMultiplier;
		nativeModule.BaseRange = templateRange * RangeMultiplier;
		nativeModule.BaseAngle = target?.SpotAngle.Value ?? 0f;
		nativeModule.MultiplyColorByParticle = MultiplyColorByParticle;
		nativeModule.MultiplyIntensityByAlpha = MultiplyIntensityByAlpha;
		nativeModule.MultiplyRangeBySize = MultiplyRangeBySize;
		nativeModule.MultiplyAngle = AngleMultiplier;
	}

	protected override void UpdateRenderer(LightsRenderData data)
	{
		// Without a template, lights default to the point type with no shadows and no cookie.
		data.renderer.LightType.Value = TemplateLight.Target?.LightType.Value ?? Renderite.Shared.LightType.Point;
		data.renderer.ShadowType.Value = TemplateLight.Target?.ShadowType.Value ?? Renderite.Shared.ShadowType.NoShadows;
		data.renderer.ShadowStrength.Value = TemplateLight.Target?.ShadowStrength.Value ?? 0f;
		data.renderer.ShadowNearPlane.Value = TemplateLight.Target?.ShadowNearPlane.Value ?? 0f;
		data.renderer.ShadowMapResolution.Value = TemplateLight.Target?.ShadowMapResolution.Value ?? 0;
		data.renderer.ShadowBias.Value = TemplateLight.Target?.ShadowBias.Value ?? 0f;
		data.renderer.ShadowNormalBias.Value = TemplateLight.Target?.ShadowNormalBias.Value ?? 0f;
		data.renderer.Cookie.Target = TemplateLight.Target?.Cookie.Target;
	}

	protected override void SetupVisuals(LightsRenderData data)
	{
		base.SetupVisuals(data);
		data.renderer = data.root.AttachComponent<LocalLightsBufferRenderer>(runOnAttachBehavior: true);
	}

	protected override void UpdateVisuals(LightsRenderData data)
	{
		data.renderer.SubmitLightsBuffer(data, data.OnSubmitted);
	}
}
