/*
 * Packs transform overrides into per-renderable states and builds a flattened shared-memory array
 * of skinned mesh renderer indices for overrides whose renderer list changed. FillState sums the
 * list counts into the update data. FinalizeUpdate then allocates one block of that size and
 * copies indices in state order, so both steps must see the same renderer lists.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
    public class RenderTransformOverrideManager : RenderContextOverrideManager<RenderTransformOverride, RenderTransformOverridesUpdate, RenderTransformOverrideState, RenderTransformOverrideUpdateData>
    {
        public RenderTransformOverrideManager(RenderManager manager) : base(manager)
        {
        }

        protected override void AssignIndex(ref RenderTransformOverrideState state, int index)
        {
            state.renderableIndex = index;
        }

        protected override void FillState(ref RenderTransformOverrideState state, RenderTransformOverride renderable, ref RenderTransformOverrideUpdateData updateData)
        {
            base.FillState(ref state, renderable, ref updateData);

            state.PositionOverride = renderable.PositionOverride.Value;
            // The rotation is normalized before sending; a null override stays null.
            state.RotationOverride = renderable.RotationOverride.Value?.Normalized;
            state.ScaleOverride = renderable.ScaleOverride.Value;

            // Only dirty lists are resent, and the flag is cleared once the count has been
            // captured.
            if (renderable.RenderersDirty)
            {
                state.skinnedMeshRendererCount = renderable.SkinnedMeshRenderers.Count;
                updateData.totalSkinnedMeshRendererCount += state.skinnedMeshRendererCount;
                renderable.RenderersDirty = false;
            }
            else
            {
                // -1 marks an unchanged renderer list, so FinalizeUpdate writes nothing for this
                // state.
                state.skinnedMeshRendererCount = -1;
            }
        }

        protected override void FinalizeUpdate(RenderTransformOverridesUpdate update, Span<RenderTransformOverrideState> statesData, ref RenderTransformOverrideUpdateData updateData)
        {
            // allocate data
            SharedMemoryBlockLease<int> lease_SkinnedMeshRenderersIndexes = RenderSystem.AllocateBlock<int>(updateData.totalSkinnedMeshRendererCount, true, this);
            Span<int> SkinnedMeshRenderersIndexes = lease_SkinnedMeshRenderersIndexes.AccessData();


            int skinnedMeshRenderersIndex = 0;
            for (int i = 0; i < statesData.Length; i++)
            {
                ref RenderTransformOverrideState state = ref statesData[i];
                // A negative index ends the used part of the states span.
                if (state.renderableIndex < 0)
                {
                    break;
                }

                // Example: counts of 3, -1 and 2 give a block of 5 ints. The first state's indices
                // fill slots 0 to 2 and the third state's fill slots 3 and 4.
                if (state.skinnedMeshRendererCount > 0)
                {
                    RenderTransformOverride renderer = this[state.renderableIndex];
                    for (int skinnedMeshRendererIndex = 0; skinnedMeshRendererIndex < renderer.SkinnedMeshRenderers.Count; skinnedMeshRendererIndex++)
                    {
                        SkinnedMeshRenderer skinnedMeshRenderer = renderer.SkinnedMeshRenderers[skinnedMeshRendererIndex];
                        // A null entry in the list is sent as -1.
                        SkinnedMeshRenderersIndexes[skinnedMeshRenderersIndex++] = skinnedMeshRenderer?.RenderableIndex ?? -1;
                    }
                }
            }

            update.skinnedMeshRenderersIndexes = lease_SkinnedMeshRenderersIndexes?.Descriptor ?? default;
        }

        protected override RenderTransformOverrideUpdateData InitUpdateData(RenderTransformOverridesUpdate update)
        {
            return new RenderTransformOverrideUpdateData();
        }
    }
}
