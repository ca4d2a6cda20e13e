/*
 * Packs each changed GaussianSplatRenderer into a GaussianSplatRendererState through the base
 * manager's fill loop. It needs no per-update data, so InitUpdateData returns a default and
 * FinalizeUpdate does nothing.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class GaussianSplatRendererManager : ChangesHandlingRenderableComponentManager<GaussianSplatRenderer, GaussianSplatRenderablesUpdate, GaussianSplatRendererState, dummy>
{
	public GaussianSplatRendererManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void AssignIndex(ref GaussianSplatRendererState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override void FillState(ref GaussianSplatRendererState state, GaussianSplatRenderer renderable, ref dummy updateData)
	{
		// -1 stands for a missing splat asset.
		state.gaussianSplatAssetId = renderable.GaussianSplat.Asset?.AssetId ?? (-1);
		state.sizeScale = renderable.SizeScale;
		state.opacityScale = renderable.OpacityScale;
		// An unset MaxSHOrder is sent as int.MaxValue instead of a null.
		state.maxSHOrder = renderable.MaxSHOrder.Value ?? int.MaxValue;
		state.sphericalHamornicsOnly = renderable.SphericalHarmonicsOnly;
	}

	protected override void FinalizeUpdate(GaussianSplatRenderablesUpdate update, System.Span<GaussianSplatRendererState> statesData, ref dummy updateData)
	{
	}

	protected override dummy InitUpdateData(GaussianSplatRenderablesUpdate update)
	{
		return default(dummy);
	}
}
