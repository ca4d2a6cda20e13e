/*
 * Turns each changed billboard buffer renderer into a packed BillboardRenderBufferState. The
 * shared base manager allocates the state block, calls AssignIndex then FillState for each
 * renderable, and clears the change list. No per-update data is needed, so the dummy hooks do
 * nothing.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class BillboardBufferRendererManager : ChangesHandlingRenderableComponentManager<BillboardRenderBufferRenderer, BillboardRenderBufferUpdate, BillboardRenderBufferState, dummy>
{
	public BillboardBufferRendererManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void AssignIndex(ref BillboardRenderBufferState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override void FillState(ref BillboardRenderBufferState state, BillboardRenderBufferRenderer renderable, ref dummy updateData)
	{
		// A missing buffer asset is sent as -1 rather than failing, and the material id below
		// follows the same rule.
		state.pointRenderBufferAssetId = renderable.Buffer.Asset?.AssetId ?? (-1);
		state.materialAssetId = renderable.Material.Asset?.AssetId ?? (-1);
		state.alignment = (BillboardAlignment)renderable.Alignment;
		state.motionVectorMode = (MotionVectorMode)renderable.MotionVectorMode;
		state.minBillboardScreenSize = renderable.MinBillboardScreenSize;
		state.maxBillboardScreenSize = renderable.MaxBillboardScreenSize;
	}

	protected override void FinalizeUpdate(BillboardRenderBufferUpdate update, global::System.Span<BillboardRenderBufferState> statesData, ref dummy updateData)
	{
	}

	protected override dummy InitUpdateData(BillboardRenderBufferUpdate update)
	{
		return default(dummy);
	}
}
