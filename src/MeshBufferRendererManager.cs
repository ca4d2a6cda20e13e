/*
 * Supplies mesh render buffer renderer state to the change-handling base manager: AssignIndex
 * records the renderable index, and FillState copies the buffer, material and mesh asset IDs and
 * the alignment. It keeps no per-update data and does nothing in FinalizeUpdate.
 */
using System;
using Elements.Core;
using Renderite.Shared;
namespace FenrefenEngine;

public class MeshBufferRendererManager : ChangesHandlingRenderableComponentManager<MeshRenderBufferRenderer, MeshRenderBufferUpdate, MeshRenderBufferState, dummy>
{
	public MeshBufferRendererManager(RenderManager manager) : base(manager)
	{
	}

	protected override void AssignIndex(ref MeshRenderBufferState state, int index)
	{
		state.renderableIndex = index;
	}
	
	protected override void FillState(ref MeshRenderBufferState state, MeshRenderBufferRenderer renderable, ref dummy updateData)
	{
		// Each missing asset is sent as -1.
		state.pointRenderBufferAssetId = renderable.Buffer.Asset?.AssetId ?? -1;
		state.materialAssetId = renderable.Material.Asset?.AssetId ?? -1;
		state.meshAssetId = renderable.Mesh.Asset?.AssetId ?? -1;
		state.alignment = (MeshAlignment)renderable.Alignment;
	}

	protected override void FinalizeUpdate(MeshRenderBufferUpdate update, Span<MeshRenderBufferState> statesData, ref dummy updateData)
	{
		
	}

	protected override dummy InitUpdateData(MeshRenderBufferUpdate update) => new();
}
