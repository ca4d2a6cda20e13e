/*
 * Sends material override components in two parts: one state per component holding its context,
 * target renderer and override count, and a flat list of override entries. FillState sums the
 * counts into the per-update data. FinalizeUpdate then allocates that many entries and writes them
 * in state order.
 */
using System;
using Renderite.Shared;
namespace FenrefenEngine;

public class RenderMaterialOverrideManager : RenderContextOverrideManager<RenderMaterialOverride, RenderMaterialOverridesUpdate, RenderMaterialOverrideState, RenderMaterialOverrideUpdateData>
{
	public RenderMaterialOverrideManager(RenderManager manager) : base(manager)
	{
	}

	protected override void AssignIndex(ref RenderMaterialOverrideState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override void FillState(ref RenderMaterialOverrideState state, RenderMaterialOverride renderable, ref RenderMaterialOverrideUpdateData updateData)
	{
		base.FillState(ref state, renderable, ref updateData);

		// Identifies the target renderer through RenderableHelper.PackRenderableId.
		state.packedMeshRendererIndex = RenderableHelper.PackRenderableId(renderable.Renderer.Target);
		state.materrialOverrideCount = (short)renderable.Overrides.Count;

		updateData.totalMaterialStates += state.materrialOverrideCount;
	}

	protected override void FinalizeUpdate(RenderMaterialOverridesUpdate update, Span<RenderMaterialOverrideState> statesData, ref RenderMaterialOverrideUpdateData updateData)
	{
		var materialOverrideStates = RenderSystem.AllocateBlock<MaterialOverrideState>(updateData.totalMaterialStates, true, this);
		var materialOverrideData = materialOverrideStates.AccessData();

		int overrideStateIndex = 0;
		// For example, states with 2 and 3 overrides give 5 entries, and the first 2 belong to the
		// first state. Each component's Overrides count must still match what FillState saw.
		for (int i = 0; i < statesData.Length; i++)
		{
			ref var data = ref statesData[i];
			// A negative index marks the end of the filled states.
			if (data.renderableIndex < 0) break;

			var component = this[data.renderableIndex];
			for (int j = 0; j < component.Overrides.Count; j++)
			{
				var overrideData = component.Overrides[j];
				ref var overrideState = ref materialOverrideData[overrideStateIndex++];
				overrideState.materialSlotIndex = (int)overrideData.Index;
				overrideState.materialAssetId = overrideData.Material.Asset?.AssetId ?? -1;
			}
		}

		update.materialOverrideStates = materialOverrideStates?.Descriptor ?? default;
	}

	protected override RenderMaterialOverrideUpdateData InitUpdateData(RenderMaterialOverridesUpdate update) => new();
}
