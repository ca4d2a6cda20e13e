/*
 * Packs changed local light buffer renderers into LightsBufferRendererState and ties each one to
 * the render system's light buffer registry. Assignment registers the renderer and stores the
 * returned global id. Clearing unregisters it and resets the id to -1.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class LightsBufferRendererManager : ChangesHandlingRenderableComponentManager<LocalLightsBufferRenderer, LightsBufferRendererUpdate, LightsBufferRendererState, dummy>
{
	public LightsBufferRendererManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void AssignIndex(ref LightsBufferRendererState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override void FillState(ref LightsBufferRendererState state, LocalLightsBufferRenderer renderable, ref dummy updateData)
	{
		state.globalUniqueId = renderable.GlobalUniqueId;
		state.lightType = (LightType)renderable.LightType;
		state.shadowType = (ShadowType)renderable.ShadowType;
		// Shadow strength is filtered for invalid values and then clamped to 0..1.
		state.shadowStrength = ((float)renderable.ShadowStrength).FilterInvalid().Clamp01();
		// An invalid near plane becomes 0 and is then raised to 0.001. For example, both NaN and
		// -2 end up as 0.001.
		state.shadowNearPlane = MathX.Max(0.001f, MathX.FilterInvalid((float)renderable.ShadowNearPlane, 0f));
		state.shadowMapResolution = renderable.ShadowMapResolution;
		state.shadowBias = renderable.ShadowBias;
		state.shadowNormalBias = renderable.ShadowNormalBias;
		state.cookieTextureAssetId = RenderableHelper.PackRenderableId(renderable.Cookie.Asset);
	}

	protected override void FinalizeUpdate(LightsBufferRendererUpdate update, Span<LightsBufferRendererState> statesData, ref dummy updateData)
	{
	}

	protected override dummy InitUpdateData(LightsBufferRendererUpdate update)
	{
		return default(dummy);
	}

	protected override void RenderableAssigned(LocalLightsBufferRenderer renderable)
	{
		base.RenderableAssigned(renderable);
		// The base call queues the renderable before the id is set; FillState reads GlobalUniqueId
		// only later, during FillUpdates.
		renderable.GlobalUniqueId = base.RenderSystem.LightBuffers.RegisterRenderable(renderable);
	}

	protected override void RenderableCleared(LocalLightsBufferRenderer renderable)
	{
		base.RenderableCleared(renderable);
		base.RenderSystem.LightBuffers.UnregisterRenderable(renderable);
		renderable.GlobalUniqueId = -1;
	}
}
