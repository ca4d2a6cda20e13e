/*
 * Packs changed lights into LightState and cleans up their values. Invalid floats are filtered,
 * and intensity, spot angle, colour and shadow strength are clamped. Range is scaled by the slot's
 * average global scale. A light whose type is not a defined enum value is sent as a zeroed point
 * light.
 */
using System;
using Elements.Core;
using EnumsNET;
using Renderite.Shared;

namespace FenrefenEngine;

public class LightsManager : ChangesHandlingRenderableComponentManager<Light, LightRenderablesUpdate, LightState, dummy>
{
	public LightsManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void AssignIndex(ref LightState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override dummy InitUpdateData(LightRenderablesUpdate update)
	{
		return default(dummy);
	}

	protected override void FinalizeUpdate(LightRenderablesUpdate update, Span<LightState> statesData, ref dummy updateData)
	{
	}

	protected override void FillState(ref LightState state, Light light, ref dummy updateData)
	{
		float3 globalScale = light.Slot.GlobalScale;
		float averageScale = globalScale.AvgComponent();
		state.renderableIndex = light.RenderableIndex;
		// An undefined type sends a point light with zero intensity and range and no shadows, and
		// returns before any other light field is read.
		if (!Enums.IsDefined(light.LightType.Value))
		{
			state.type = LightType.Point;
			state.intensity = 0f;
			state.range = 0f;
			state.spotAngle = 0f;
			state.color = default(Renderite.Shared.RenderVector4);
			state.shadowType = ShadowType.NoShadows;
			state.shadowStrength = 0f;
			state.shadowNearPlane = 0f;
			state.shadowMapResolutionOverride = 0;
			state.shadowBias = 0f;
			state.shadowNormalBias = 0f;
			state.cookieTextureAssetId = 0;
			return;
		}
		state.type = (LightType)light.LightType;
		state.intensity = MathX.Clamp(light.Intensity.Value.FilterInvalid(), -1024f, 1024f);
		// Range follows world scale. For example, a range of 10 on a slot scaled (1, 2, 3) uses
		// the average scale 2, giving 20.
		state.range = (light.Range.Value * averageScale).FilterInvalid();
		state.spotAngle = MathX.Clamp(light.SpotAngle.Value.FilterInvalid(), 0f, 180f);
		float4 value = light.Color.Value.ToProfile(ColorProfile.sRGB);
		float4 minValue = value.FilterInvalid();
		// The colour is converted to sRGB, filtered, and then each component is clamped to
		// -64..64.
		float4 clampedColor = minValue.Clamp(-64f, 64f);
		state.color = clampedColor;
		state.shadowType = (ShadowType)light.ShadowType;
		state.shadowStrength = ((float)light.ShadowStrength).FilterInvalid().Clamp01();
		state.shadowNearPlane = MathX.Max(0.001f, light.ShadowNearPlane.Value.FilterInvalid());
		state.shadowMapResolutionOverride = light.ShadowMapResolution;
		state.shadowBias = light.ShadowBias;
		state.shadowNormalBias = light.ShadowNormalBias;
		state.cookieTextureAssetId = RenderableHelper.PackRenderableId(light.Cookie.Asset);
	}
}
