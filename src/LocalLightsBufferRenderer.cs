using System;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Draws a buffer of lights (from a particle lights module) with the shared light settings here.
/// The renderer reads the lights from the submitted source's raw data by this renderer's global ID.
/// </summary>
[Category("Rendering")]
public class LocalLightsBufferRenderer : ChangeHandlingRenderableComponent, IGloballyMappedRenderableComponent
{
	public readonly Sync<LightType> LightType;

	public readonly Sync<ShadowType> ShadowType;

	public readonly Sync<float> ShadowStrength;

	public readonly Sync<float> ShadowNearPlane;

	public readonly Sync<int> ShadowMapResolution;

	public readonly Sync<float> ShadowBias;

	public readonly Sync<float> ShadowNormalBias;

	public readonly AssetRef<ITexture> Cookie;

	public int GlobalUniqueId { get; set; } = -1;

	/// <summary>The source of the lights submitted last.</summary>
	public ILightsBufferSource Source { get; private set; }

	public LightsBufferRendererManager Manager => Render.LightsBufferRenderers;

	public override void InitRenderableState()
	{
	}

	/// <summary>
	/// Makes the source's lights the ones drawn. The renderer reads the shared buffer in place,
	/// so the submission is done when this returns.
	/// </summary>
	public void SubmitLightsBuffer(ILightsBufferSource source, Action onSubmitted)
	{
		Source = source;
		onSubmitted();
	}

	protected override void RegisterAddedOrRemoved()
	{
		Manager.RenderableAddedOrRemoved(this);
	}

	protected override void RegisterChanged()
	{
		Manager.RegisterChangedState(this);
	}
}
