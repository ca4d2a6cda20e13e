/*
 * Sends changed cameras in two passes. FillState packs each camera's settings, counts its
 * renderable selective and exclude slots, and adds both counts to UpdateData. FinalizeUpdate then
 * allocates one shared int block of that total and writes the slots' transform indices into it.
 * Each state carries its own two counts, so the flat index list can be split by walking the states
 * in order.
 */
using System.Linq;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class CamerasManager : ChangesHandlingRenderableComponentManager<Camera, CameraRenderablesUpdate, CameraState, CamerasManager.UpdateData>
{
	/// <summary>
	/// Running total of transform indices across all cameras filled in one update; it sets the size
	/// of the block allocated in FinalizeUpdate.
	/// </summary>
	public struct UpdateData
	{
		public int totalIndexCount;
	}

	public CamerasManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override UpdateData InitUpdateData(CameraRenderablesUpdate update)
	{
		return default(UpdateData);
	}

	protected override void AssignIndex(ref CameraState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override void FillState(ref CameraState state, Camera camera, ref UpdateData updateData)
	{
		// Overwrites the index AssignIndex just set with the same RenderableIndex value the base
		// loop passed in.
		state.renderableIndex = camera.RenderableIndex;
		// A camera on an inactive slot is reported as disabled even when the component itself is
		// enabled.
		state.enabled = camera.Enabled && camera.Slot.IsActive;
		state.projection = (CameraProjection)camera.Projection;
		state.fieldOfView = camera.FieldOfView;
		state.orthographicSize = camera.OrthographicSize;
		state.useTransformScale = camera.UseTransformScale;
		state.nearClip = camera.NearClipping;
		state.farClip = camera.FarClipping;
		state.clearMode = camera.Clear;
		state.backgroundColor = (float4)camera.ClearColor.Value.ToProfile(ColorProfile.sRGB);
		state.viewport = camera.Viewport.Value;
		state.depth = camera.Depth;
		state.forwardOnly = camera.ForwardOnly;
		state.renderShadows = camera.RenderShadows;
		state.postprocessing = camera.Postprocessing;
		state.screenSpaceReflections = camera.ScreenSpaceReflections;
		state.motionBlur = camera.MotionBlur;
		state.renderTextureAssetId = camera.RenderTexture.Asset?.AssetId ?? (-1);
		state.doubleBuffered = camera.DoubleBuffered;
		state.renderPrivateUI = camera.RenderPrivateUI;
		// Null and non-renderable slots are left out of both counts. FinalizeUpdate applies the
		// same filter when it writes indices, so the block is filled exactly.
		state.selectiveRenderCount = camera.SelectiveRender.Count((Slot t) => t != null && t.IsRenderable);
		state.excludeRenderCount = camera.ExcludeRender.Count((Slot t) => t != null && t.IsRenderable);
		updateData.totalIndexCount += state.selectiveRenderCount;
		updateData.totalIndexCount += state.excludeRenderCount;
	}

	/// <summary>
	/// Camera order must match FillUpdates: non-renderable cameras are skipped in both, so state
	/// stateIndex lines up with camera i. For each camera its selective indices come first, then its
	/// exclude indices.
	/// </summary>
	protected override void FinalizeUpdate(CameraRenderablesUpdate update, System.Span<CameraState> statesData, ref UpdateData updateData)
	{
		int stateIndex = 0;
		SharedMemoryBlockLease<int> sharedMemoryBlockLease = RenderSystem.AllocateBlock<int>(updateData.totalIndexCount, headerContent: true, this);
		System.Span<int> span = sharedMemoryBlockLease.AccessData();
		int nextIndex = 0;
		for (int i = 0; i < ChangedStates.Count; i++)
		{
			Camera camera = ChangedStates[i];
			if (!camera.IsRenderable)
			{
				continue;
			}
			ref CameraState state = ref statesData[stateIndex++];
			if (state.selectiveRenderCount > 0)
			{
				for (int j = 0; j < camera.SelectiveRender.Count; j++)
				{
					Slot slot = camera.SelectiveRender[j];
					if (slot != null && slot.IsRenderable)
					{
						span[nextIndex++] = slot.RenderTransformIndex;
					}
				}
			}
			// Worked case: a camera with two renderable selective slots and one renderable exclude
			// slot writes three entries, moving nextIndex from 0 to 3 before the next camera.
			if (state.excludeRenderCount <= 0)
			{
				continue;
			}
			for (int k = 0; k < camera.ExcludeRender.Count; k++)
			{
				Slot excludedSlot = camera.ExcludeRender[k];
				if (excludedSlot != null && excludedSlot.IsRenderable)
				{
					span[nextIndex++] = excludedSlot.RenderTransformIndex;
				}
			}
		}
		update.transformIds = sharedMemoryBlockLease?.Descriptor ?? default(SharedMemoryBufferDescriptor<int>);
	}
}
