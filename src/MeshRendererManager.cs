/*
 * Builds the per-frame mesh renderer update from a list of changed renderers, which
 * RegisterChangedMeshRenderer and newly assigned renderables fill. FillUpdates makes two passes.
 * The first sizes a flat int buffer of material and property block asset IDs. The second writes
 * one MeshRendererState per allocated renderer and appends its IDs to that buffer in the same
 * order. Subclasses may add their own data through FillChangeUpdates before the list is cleared.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;
namespace FenrefenEngine;

public class MeshRendererManager : MeshRendererManager<MeshRenderer, MeshRenderablesUpdate>
{
	public MeshRendererManager(RenderManager manager) : base(manager)
	{
	}
}
public abstract class MeshRendererManager<TMeshRenderable, TUpdate> : RenderableComponentManager<TMeshRenderable, TUpdate> where TMeshRenderable : MeshRenderer where TUpdate : MeshRenderablesUpdate, new()
{
	/// <summary>
	/// Set for the duration of FillUpdates, so no renderer can be added to the list while it is
	/// being walked and then cleared.
	/// </summary>
	private bool _computingUpdate;
	protected override bool HasAnyUpdates => _changedStates.Count > 0;

	/// <summary>
	/// Can hold the same renderer more than once; each allocated occurrence gets its own state
	/// entry.
	/// </summary>
	private List<TMeshRenderable> _changedStates = new();
	public MeshRendererManager(RenderManager manager) : base(manager)
	{
	}

	internal void RegisterChangedMeshRenderer(TMeshRenderable renderer)
	{
		if (_computingUpdate) throw new InvalidOperationException("Cannot register changed mesh renderer when update is being computed");
		_changedStates.Add(renderer);
	}

	protected override void FillUpdates(TUpdate update)
	{
		_computingUpdate = true;

		int totalMaterialChanges = 0;
		// This pass must use the same conditions as the write pass so the buffer is big enough.
		// For 3 materials and 5 property blocks it counts 3 + min(5, 3) = 6 ints.
		for (int i = 0; i < _changedStates.Count; i++)
		{
			var changed = _changedStates[i];
			if (changed.IsRenderableAllocated && changed.MaterialsOrPropertyBlocksChanged)
			{
				totalMaterialChanges += changed.Materials.Count;
				totalMaterialChanges += MathX.Min(changed.MaterialPropertyBlocks.Count, changed.Materials.Count);
			}
		}

		var meshStates = RenderSystem.AllocateBlock<MeshRendererState>(_changedStates.Count, true, this);
		var materialChanges = RenderSystem.AllocateBlock<int>(totalMaterialChanges, true, this);

		var meshStatesData = meshStates.AccessData();
		var materialChangesData = materialChanges.AccessData();

		int stateIndex = 0;
		int materialChangeIndex = 0;
		for (int i = 0; i < _changedStates.Count; i++)
		{
			var changed = _changedStates[i];
			if (changed.IsRenderableAllocated)
			{
				// States are packed: unallocated renderers are skipped, which leaves unused
				// entries at the end of the block.
				ref var state = ref meshStatesData[stateIndex++];

				state.renderableIndex = changed.RenderableIndex;

				state.meshAssetId = changed.Mesh.Asset?.AssetId ?? -1;
				state.shadowCastMode = (ShadowCastMode)changed.ShadowCastMode;
				state.motionVectorMode = (MotionVectorMode)changed.MotionVectorMode;
				state.sortingOrder = (int)changed.SortingOrder;

				if (state.renderableIndex < 0)
					throw new Exception($"[{RenderSystem.FrameIndex}] Renderable index is not allocated for mesh renderer. IsRenderable: {changed.IsRenderable}, " +
						$"RenderableAllocated: {changed.IsRenderableAllocated}, ShouldBeEnabled: {changed.ShouldBeEnabled}\n{changed}");

				// Per renderer, the shared buffer holds materialCount material IDs followed by
				// materialPropertyBlockCount block IDs, so the counts in each state mark out its
				// span.
				if (changed.MaterialsOrPropertyBlocksChanged)
				{
					state.materialCount = changed.Materials.Count;
					state.materialPropertyBlockCount = MathX.Min(changed.MaterialPropertyBlocks.Count, state.materialCount);

					for (int j = 0; j < state.materialCount; j++)
						materialChangesData[materialChangeIndex++] = changed.Materials[j]?.Asset?.AssetId ?? -1;

					for (int j = 0; j < state.materialPropertyBlockCount; j++)
					{
						// This shouldn't be happening in most cases... let's have failsafe in case it does
						if (changed.Materials[j] == null)
						{
							// A property block paired with a null material slot is sent as -1,
							// even if the block itself exists.
							materialChangesData[materialChangeIndex++] = -1;
						}
						else
						{
							materialChangesData[materialChangeIndex++] = changed.MaterialPropertyBlocks[j]?.Asset?.AssetId ?? -1;
						}
					}
					// The flag is cleared here, so a second listing of the same renderer in this
					// pass gets -1 counts instead of writing its materials again.
					changed.MaterialsOrPropertyBlocksChanged = false;
				}
				else
				{
					// -1 counts mean the materials did not change and nothing was appended for
					// this renderer.
					state.materialCount = -1;
					state.materialPropertyBlockCount = -1;
				}
			}
		}

		// A -1 renderable index marks where the written states end when some listed renderers were
		// skipped.
		if (stateIndex < meshStatesData.Length)
		{
			meshStatesData[stateIndex].renderableIndex = -1;
		}

		FillChangeUpdates(update, _changedStates);

		update.meshStates = meshStates?.Descriptor ?? default;
		update.meshMaterialsAndPropertyBlocks = materialChanges?.Descriptor ?? default;

		_changedStates.Clear();

		_computingUpdate = false;
	}

	protected override void RenderableAssigned(TMeshRenderable renderable)
	{
		_changedStates.Add(renderable);
	}

	/// <summary>
	/// Receives the whole changed list, including unallocated entries, before it is cleared.
	/// </summary>
	protected virtual void FillChangeUpdates(TUpdate update, List<TMeshRenderable> changed)
	{
		
	}
}
