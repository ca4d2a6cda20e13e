/*
 * Sends changed LOD groups as three shared blocks: per-group states, per-LOD states and a flat
 * list of packed mesh renderer ids. FillState counts each LOD's non-null renderers, caches that
 * count on the LOD as lastValidRenderers, and adds the LOD and renderer totals to
 * LODGroupUpdateData. FinalizeUpdate sizes the two extra blocks from those totals. It fills them
 * in the same group and LOD order, using the cached counts.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class LODGroupManager : ChangesHandlingRenderableComponentManager<LODGroup, LODGroupRenderablesUpdate, LODGroupState, LODGroupUpdateData>
{
	public LODGroupManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void AssignIndex(ref LODGroupState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override void FillState(ref LODGroupState state, LODGroup renderable, ref LODGroupUpdateData updateData)
	{
		state.crossFade = renderable.CrossFade;
		state.animateCrossFading = renderable.AnimateCrossFading;
		int validLodCount = 0;
		int validRendererCount = 0;
		foreach (LODGroup.LOD lOD in renderable.LODs)
		{
			int lodRendererCount = 0;
			foreach (MeshRenderer renderer in lOD.Renderers)
			{
				if (renderer != null)
				{
					lodRendererCount++;
				}
			}
			// The cached count lets FinalizeUpdate skip empty LODs and set each LODState's
			// renderer count without recounting. The renderer list must not change before
			// FinalizeUpdate runs, or the writes would no longer match the sizes taken from the
			// totals.
			lOD.lastValidRenderers = lodRendererCount;
			if (lodRendererCount > 0)
			{
				validLodCount++;
				validRendererCount += lodRendererCount;
			}
		}
		state.lodCount = validLodCount;
		updateData.totalLodCount += state.lodCount;
		updateData.totalMeshRendererCount += validRendererCount;
	}

	protected override void FinalizeUpdate(LODGroupRenderablesUpdate update, System.Span<LODGroupState> statesData, ref LODGroupUpdateData updateData)
	{
		int lodStateIndex = 0;
		int rendererIdIndex = 0;
		SharedMemoryBlockLease<LODState> lodStatesLease = base.RenderSystem.AllocateBlock<LODState>(updateData.totalLodCount, headerContent: true, this);
		System.Span<LODState> lodStatesData = lodStatesLease.AccessData();
		SharedMemoryBlockLease<int> rendererIdsLease = base.RenderSystem.AllocateBlock<int>(updateData.totalMeshRendererCount, headerContent: true, this);
		System.Span<int> rendererIdsData = rendererIdsLease.AccessData();
		for (int i = 0; i < statesData.Length; i++)
		{
			ref LODGroupState reference = ref statesData[i];
			// A negative index is the end marker the base loop writes after the last filled state,
			// so the loop stops there.
			if (reference.renderableIndex < 0)
			{
				break;
			}
			if (reference.lodCount == 0)
			{
				continue;
			}
			// The group is looked up again by its renderable index, because only its state is at
			// hand here.
			LODGroup lODGroup = this[reference.renderableIndex];
			foreach (LODGroup.LOD lOD in lODGroup.LODs)
			{
				if (lOD.lastValidRenderers == 0)
				{
					continue;
				}
				ref LODState lodState = ref lodStatesData[lodStateIndex++];
				lodState.screenRelativeTransitionHeight = lOD.ScreenRelativeTransitionHeight;
				lodState.fadeTransitionWidth = lOD.FadeTransitionWidth;
				lodState.rendererCount = lOD.lastValidRenderers;
				foreach (MeshRenderer renderer in lOD.Renderers)
				{
					if (renderer != null)
					{
						rendererIdsData[rendererIdIndex++] = RenderableHelper.PackRenderableId(renderer);
					}
				}
			}
		}
		update.lodStates = lodStatesLease?.Descriptor ?? default(SharedMemoryBufferDescriptor<LODState>);
		update.packedMeshRendererIds = rendererIdsLease?.Descriptor ?? default(SharedMemoryBufferDescriptor<int>);
	}

	protected override LODGroupUpdateData InitUpdateData(LODGroupRenderablesUpdate update)
	{
		return default(LODGroupUpdateData);
	}
}
