/*
 * Renders the trails of a referenced trails buffer with a material. It keeps no renderable state
 * of its own and only reports to the render's TrailsBufferRenderers manager when it is added,
 * removed or changed.
 */
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Draws the trails of a trails render buffer with a material.
/// </summary>
[Category("Rendering")]
public class TrailsRenderBufferRenderer : ChangeHandlingRenderableComponent
{
	public readonly AssetRef<TrailsRenderBuffer> Buffer;

	public readonly AssetRef<Material> Material;

	public readonly Sync<TrailTextureMode> TextureMode;

	public readonly Sync<MotionVectorMode> MotionVectorMode;

	public readonly Sync<bool> GenerateLightingData;

	public TrailsBufferRendererManager Manager => Render.TrailsBufferRenderers;

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		// Goes to the same manager as changes, reached through Manager.
		Manager.RenderableAddedOrRemoved(this);
	}

	protected override void RegisterChanged()
	{
		Manager.RegisterChangedState(this);
	}
}
