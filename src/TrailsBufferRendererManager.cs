/*
 * Fills per-renderable trail states with the renderable's buffer and material asset IDs, texture
 * mode, motion vector mode and lighting flag. No per-update aggregate is kept, so the update data
 * type is dummy and FinalizeUpdate adds nothing.
 */
using System;
using Elements.Quantity;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
    public class TrailsBufferRendererManager : ChangesHandlingRenderableComponentManager<TrailsRenderBufferRenderer, TrailsRendererUpdate, TrailsRendererState, dummy>
    {
        public TrailsBufferRendererManager(RenderManager manager) : base(manager)
        {
        }

        protected override void AssignIndex(ref TrailsRendererState state, int index)
        {
            state.renderableIndex = index;
        }

        protected override void FillState(ref TrailsRendererState state, TrailsRenderBufferRenderer renderable, ref dummy updateData)
        {
            // A missing buffer or material asset is sent as ID -1.
            state.trailsRenderBufferAssetId = renderable.Buffer.Asset?.AssetId ?? -1;
            state.materialAssetId = renderable.Material.Asset?.AssetId ?? -1;
            // The modes are cast straight to the renderer's enums, so their numeric values must
            // match.
            state.textureMode = (TrailTextureMode)renderable.TextureMode;
            state.motionVectorMode = (MotionVectorMode)renderable.MotionVectorMode;
            state.generateLightingData = renderable.GenerateLightingData;
        }

        protected override void FinalizeUpdate(TrailsRendererUpdate update, Span<TrailsRendererState> statesData, ref dummy updateData)
        {
        }

        protected override dummy InitUpdateData(TrailsRendererUpdate update)
        {
            return new dummy();
        }
    }
}
