/*
 * Packs each changed BlitToDisplay into a BlitToDisplayState through the base manager's
 * AssignIndex-then-FillState loop. It carries no per-update data, so InitUpdateData and
 * FinalizeUpdate are empty.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class BlitToDisplayManager : ChangesHandlingRenderableComponentManager<BlitToDisplay, BlitToDisplayRenderablesUpdate, BlitToDisplayState, dummy>
{
	public BlitToDisplayManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void AssignIndex(ref BlitToDisplayState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override void FillState(ref BlitToDisplayState state, BlitToDisplay renderable, ref dummy updateData)
	{
		// The texture id goes through RenderableHelper.PackRenderableId instead of the plain
		// AssetId read that several other managers use.
		state.textureId = RenderableHelper.PackRenderableId(renderable.Texture.Asset);
		state.displayIndex = (short)renderable.DisplayIndex;
		// The background colour is converted to sRGB before it is stored as a float4.
		state.backgroundColor = (float4)renderable.BackgroundColor.Value.ToProfile(ColorProfile.sRGB);
		state.flipHorizontally = renderable.FlipHorizontally;
		state.flipVertically = renderable.FlipVertically;
	}

	protected override void FinalizeUpdate(BlitToDisplayRenderablesUpdate update, Span<BlitToDisplayState> statesData, ref dummy updateData)
	{
	}

	protected override dummy InitUpdateData(BlitToDisplayRenderablesUpdate update)
	{
		return default(dummy);
	}
}
