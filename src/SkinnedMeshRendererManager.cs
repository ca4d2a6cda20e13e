/*
 * Turns skinned mesh renderer changes into shared-memory blocks for the renderer on each update.
 * RenderableAssigned and the Register methods queue renderers in four lists: bounds, realtime
 * bounds, bones and blendshapes. FillChangeUpdates runs one generator per list. Each generator
 * writes a block sized to its queue, skips renderers without an allocated renderable, ends a short
 * block with renderableIndex -1, and clears its queue. Bones and blendshapes take a counting pass
 * and then a filling pass into a second, flattened block. Realtime bounds are sent as placeholders
 * and read back once the frame completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using Renderite.Shared;

namespace FenrefenEngine
{
    public class SkinnedMeshRendererManager : MeshRendererManager<SkinnedMeshRenderer, SkinnedMeshRenderablesUpdate>
    {
        private List<SkinnedMeshRenderer> updatedBounds = new List<SkinnedMeshRenderer>();
        private List<SkinnedMeshRenderer> realtimeBoundsToCompute = new List<SkinnedMeshRenderer>();
        private List<SkinnedMeshRenderer> updatedBones = new List<SkinnedMeshRenderer>();
        private List<SkinnedMeshRenderer> updatedBlendshapes = new List<SkinnedMeshRenderer>();

        /// <summary>
        /// Any non-empty queue counts as pending work, in addition to the base class's own updates.
        /// </summary>
        protected override bool HasAnyUpdates => base.HasAnyUpdates || updatedBounds.Count > 0 || realtimeBoundsToCompute.Count > 0 || updatedBones.Count > 0 || updatedBlendshapes.Count > 0;

        public SkinnedMeshRendererManager(RenderManager manager) : base(manager)
        {
        }

        /// <summary>
        /// Holds the realtime bounds block between generation and the frame-complete readback. It
        /// is null when no readback is pending.
        /// </summary>
        private SharedMemoryBlockLease<SkinnedMeshRealtimeBoundsUpdate> _realtimeBoundsUpdate;
        /// <summary>
        /// Copies the bounds the renderer wrote into each listed renderer, stopping at the -1
        /// terminator or at the end of the block, then drops the lease reference. It throws if no
        /// block is pending.
        /// </summary>
        private void ReadbackRealtimeBounds()
        {
            if (_realtimeBoundsUpdate == null)
            {
                throw new InvalidOperationException($"Cannot readback realtime bounds when there's no update!");
            }

            Span<SkinnedMeshRealtimeBoundsUpdate> data = _realtimeBoundsUpdate.AccessData();
            for (int i = 0; i < data.Length; i++)
            {
                ref SkinnedMeshRealtimeBoundsUpdate update = ref data[i];
                if (update.renderableIndex < 0) break;

                this[update.renderableIndex].RendererComputedGlobalBounds = (BoundingBox)update.computedGlobalBounds;
            }

            _realtimeBoundsUpdate = null;
        }

        protected override void FillChangeUpdates(SkinnedMeshRenderablesUpdate update, List<SkinnedMeshRenderer> changed)
        {
            // The four generators share no queue; each reads and clears only its own list.
            GenerateBoundsUpdate(update);
            GenerateRealtimeBoundsUpdates(update);
            GenerateBonesUpdate(update);
            GenerateBlendshapesUpdate(update);
        }

        /// <summary>
        /// Example: with three queued renderers where the second has no renderable, the three-slot
        /// block gets two entries and slot 2 gets renderableIndex -1.
        /// </summary>
        protected void GenerateBoundsUpdate(SkinnedMeshRenderablesUpdate update)
        {
            // allocate data
            SharedMemoryBlockLease<SkinnedMeshBoundsUpdate> lease_boundsUpdates = RenderSystem.AllocateBlock<SkinnedMeshBoundsUpdate>(updatedBounds.Count, true, this);
            Span<SkinnedMeshBoundsUpdate> boundsUpdates = lease_boundsUpdates.AccessData();

            int boundsUpdateIndex = 0;
            for (int i = 0; i < updatedBounds.Count; i++)
            {
                var renderer = updatedBounds[i];
                if (!renderer.IsRenderableAllocated)
                {
                    continue;
                }

                ref SkinnedMeshBoundsUpdate boundsUpdate = ref boundsUpdates[boundsUpdateIndex++];
                boundsUpdate.renderableIndex = renderer.RenderableIndex;
                // ComputedBounds is asserted non-null here and sent as the local bounds.
                boundsUpdate.localBounds = renderer.ComputedBounds!;
            }

            // A fully used block needs no terminator, because readers such as
            // ReadbackRealtimeBounds also stop at its length.
            if (boundsUpdateIndex < boundsUpdates.Length)
            {
                boundsUpdates[boundsUpdateIndex].renderableIndex = -1;
            }

            // A null lease leaves the default descriptor.
            update.boundsUpdates = lease_boundsUpdates?.Descriptor ?? default;
            updatedBounds.Clear();
        }

        protected void GenerateRealtimeBoundsUpdates(SkinnedMeshRenderablesUpdate update)
        {
            // allocate data
            SharedMemoryBlockLease<SkinnedMeshRealtimeBoundsUpdate> lease_realtimeBoundsUpdates = RenderSystem.AllocateBlock<SkinnedMeshRealtimeBoundsUpdate>(realtimeBoundsToCompute.Count, true, this);
            Span<SkinnedMeshRealtimeBoundsUpdate> realtimeBoundsUpdates = lease_realtimeBoundsUpdates.AccessData();


            int realTimeBoundsUpdateIndex = 0;
            for (int i = 0; i < realtimeBoundsToCompute.Count; i++)
            {
                var renderer = realtimeBoundsToCompute[i];
                if (!renderer.IsRenderableAllocated)
                {
                    continue;
                }

                ref SkinnedMeshRealtimeBoundsUpdate realtimeBoundsUpdate = ref realtimeBoundsUpdates[realTimeBoundsUpdateIndex++];
                realtimeBoundsUpdate.renderableIndex = renderer.RenderableIndex;
                // NaN bounds are placeholders for the renderer to overwrite;
                // ReadbackRealtimeBounds later copies whatever ends up in the block.
                realtimeBoundsUpdate.computedGlobalBounds = new RenderBoundingBox(float3.NaN, float3.NaN);
            }

            if (realTimeBoundsUpdateIndex < realtimeBoundsUpdates.Length)
            {
                realtimeBoundsUpdates[realTimeBoundsUpdateIndex].renderableIndex = -1;
            }

            update.realtimeBoundsUpdates = lease_realtimeBoundsUpdates?.Descriptor ?? default;
            realtimeBoundsToCompute.Clear();

            // if there's at least 1 element we must handle readback
            if (realTimeBoundsUpdateIndex > 0)
            {
                // The lease is kept in the field so the registered task can read the renderer's
                // results after the frame. That task then clears the field.
                _realtimeBoundsUpdate = lease_realtimeBoundsUpdates;
                RenderSystem.Finalizer.RegisterFrameCompleteTask(ReadbackRealtimeBounds);
            }
        }

        /// <summary>
        /// The first pass writes one BoneAssignment per allocated renderer and sums how many bone
        /// transform indices they need. The second pass fills a flattened index block in the same
        /// order, giving each renderer a run of boneCount entries. Both passes must skip exactly
        /// the same renderers, or the assignment slots will not line up.
        /// </summary>
        protected void GenerateBonesUpdate(SkinnedMeshRenderablesUpdate update)
        {
            // allocate data
            SharedMemoryBlockLease<BoneAssignment> lease_boneAssignments = RenderSystem.AllocateBlock<BoneAssignment>(updatedBones.Count, true, this);
            Span<BoneAssignment> boneAssignments = lease_boneAssignments.AccessData();

            int totalBoneIndices = 0;
            int boneAssignmentsIndex = 0;
            for (int i = 0; i < updatedBones.Count; i++)
            {
                var renderer = updatedBones[i];

                // double check to ensure the renderer doesn't change the flag back after we acknowledged it.
                renderer.BonesChanged = false;

                if (!renderer.IsRenderableAllocated)
                {
                    continue;
                }

                ref BoneAssignment boneAssignment = ref boneAssignments[boneAssignmentsIndex++];
                // A null bone count is sent as zero bones.
                int? boneCount = renderer.MeshBoneCount;
                int blendshapesCount = renderer.MeshBlendshapeCount;

                boneAssignment.renderableIndex = renderer.RenderableIndex;
                boneAssignment.rootBoneTransformId = renderer.ComputedRendererRoot?.RenderTransformIndex ?? -1;
                // Example: a mesh with 0 bones and 5 blendshapes is marked -1 and reserves one
                // index. Alongside a 20-bone mesh, the index block then has 21 entries.
                if (boneCount == 0 && blendshapesCount > 0)
                {
                    // This is a blendshape-only mesh, we need to force include root bone
                    boneAssignment.boneCount = -1;
                    totalBoneIndices++;
                } else {
                    boneAssignment.boneCount = boneCount ?? 0;
                    totalBoneIndices += boneAssignment.boneCount;
                }
            }

            if (boneAssignmentsIndex < boneAssignments.Length)
            {
                boneAssignments[boneAssignmentsIndex].renderableIndex = -1;
            }

            // Fill in the bone indexes
            boneAssignmentsIndex = 0;
            // Sized to the total counted in the first pass. The loop below writes exactly that
            // many indices when both passes see the same renderers.
            SharedMemoryBlockLease<int> lease_boneTransformIndexes = RenderSystem.AllocateBlock<int>(totalBoneIndices, true, this);
            Span<int> boneTransformIndexes = lease_boneTransformIndexes.AccessData();

            int totalIndex = 0;
            for (int i = 0; i < updatedBones.Count; i++)
            {
                var renderer = updatedBones[i];

                if (!renderer.IsRenderableAllocated)
                {
                    continue;
                }

                ref BoneAssignment boneAssignment = ref boneAssignments[boneAssignmentsIndex++];

                // The -1 marker becomes a one-bone assignment that uses the renderer's own slot
                // transform as its bone.
                if (boneAssignment.boneCount == -1)
                {
                    boneTransformIndexes[totalIndex++] = renderer.Slot.RenderTransformIndex;
                    boneAssignment.boneCount = 1;
                    continue;
                }

                for (int boneIndex = 0; boneIndex < boneAssignment.boneCount; boneIndex++)
                {
                    Slot bone = renderer.TryGetBone(boneIndex);
                    // A missing bone is sent as -1, so later bones keep their positions.
                    boneTransformIndexes[totalIndex++] = bone?.RenderTransformIndex ?? -1;
                }
            }

            update.boneAssignments = lease_boneAssignments?.Descriptor ?? default;
            update.boneTransformIndexes = lease_boneTransformIndexes?.Descriptor ?? default;
            updatedBones.Clear();
        }

        /// <summary>
        /// True while GenerateBlendshapesUpdate walks the queue. RegisterUpdatedBlendshapes throws
        /// during that time, so the queue keeps the length used to size the count buffer.
        /// </summary>
        private bool updateRunning;
        /// <summary>
        /// The first pass writes one batch per allocated renderer with the number of weights to
        /// send and caches each renderer's blendshape count. The second pass writes those weights
        /// into one flattened block. It then checks, per renderer and overall, that the written
        /// counts match.
        /// </summary>
        protected void GenerateBlendshapesUpdate(SkinnedMeshRenderablesUpdate update)
        {
            updateRunning = true;

            // allocate data
            SharedMemoryBlockLease<BlendshapeUpdateBatch> lease_blendshapeUpdateBatches = RenderSystem.AllocateBlock<BlendshapeUpdateBatch>(updatedBlendshapes.Count, true, this);
            Span<BlendshapeUpdateBatch> blendshapeUpdateBatches = lease_blendshapeUpdateBatches.AccessData();

            // This serves a dual purpose of count and caching so we don't have resolve the weights range twice on each strip
            Span<int> totalBlendshapeCounts = stackalloc int[updatedBlendshapes.Count > 4096 ? 0 : updatedBlendshapes.Count];
            RawValueList<int> totalBlendshapeCountsPool = null;
            // An empty queue needs neither buffer, so no list is borrowed.
            if (totalBlendshapeCounts.Length == 0 && updatedBlendshapes.Count > 0)
            {
                totalBlendshapeCountsPool = Pool.BorrowRawValueList<int>();
                if (totalBlendshapeCountsPool.Capacity < updatedBlendshapes.Count)
                {
                    totalBlendshapeCountsPool.Capacity = updatedBlendshapes.Count;
                }
                totalBlendshapeCounts = totalBlendshapeCountsPool.Elements;
            }

            int totalBlendshapeUpdates = 0;
            int blendshapeUpdateBatchIndex = 0;
            for (int i = 0; i < updatedBlendshapes.Count; i++)
            {
                var renderer = updatedBlendshapes[i];

                // double check to ensure the renderer doesn't change the flag back after we acknowledged it.
                renderer.BlendShapeWeightsChanged = false;

                if (!renderer.IsRenderableAllocated)
                {
                    continue;
                }

                // -1 stands for a missing mesh asset or load state in the change check below.
                int meshAssetId = renderer.Mesh.Asset?.AssetId ?? -1;
                var meshLoadState = renderer.Mesh?.Asset?.LoadState ?? (AssetLoadState)(-1);

                ref BlendshapeUpdateBatch blendshapeUpdateBatch = ref blendshapeUpdateBatches[blendshapeUpdateBatchIndex++];
                blendshapeUpdateBatch.renderableIndex = renderer.RenderableIndex;

                // A mesh asset or load state that differs from last time forces every weight to be
                // resent, and the new values are remembered.
                if (renderer.LastMeshAssetId != meshAssetId || renderer.LastMeshLoadState != meshLoadState)
                {
                    renderer.UpdateAllBlendshapes = true;
                    renderer.LastMeshAssetId = meshAssetId;
                    renderer.LastMeshLoadState = meshLoadState;
                }

                // Calc relevant blendshape updates
                int totalUpdates = renderer.RenderableBlendshapeCount;
                totalBlendshapeCounts[i] = totalUpdates;
                var blendshapeWeights = renderer.BlendShapeWeights;
                int blendshapeUpdatesCount = 0;
                for (int blendshapeIndex = 0; blendshapeIndex < totalUpdates; blendshapeIndex++)
                {
                    var changeElement = blendshapeWeights.GetElement(blendshapeIndex);
                    // This pass only counts: change flags are read without clearing, and the fill
                    // pass clears them.
                    if (renderer.UpdateAllBlendshapes || changeElement.WasChanged)
                    {
                        blendshapeUpdatesCount++;
                    }
                }

                blendshapeUpdateBatch.blendshapeUpdateCount = blendshapeUpdatesCount;
                totalBlendshapeUpdates += blendshapeUpdatesCount;
            }

            if (blendshapeUpdateBatchIndex < blendshapeUpdateBatches.Length)
            {
                blendshapeUpdateBatches[blendshapeUpdateBatchIndex].renderableIndex = -1;
            }

            // allocate data
            SharedMemoryBlockLease<BlendshapeUpdate> lease_blendshapeUpdates = RenderSystem.AllocateBlock<BlendshapeUpdate>(totalBlendshapeUpdates, true, this);
            Span<BlendshapeUpdate> blendshapeUpdates = lease_blendshapeUpdates.AccessData();


            // Write blendshape updates
            int blendshapeUpdatesIndex = 0;
            blendshapeUpdateBatchIndex = 0;
            for (int i = 0; i < updatedBlendshapes.Count; i++)
            {
                var renderer = updatedBlendshapes[i];

                if (!renderer.IsRenderableAllocated)
                {
                    continue;
                }

                ref BlendshapeUpdateBatch blendshapeUpdateBatch = ref blendshapeUpdateBatches[blendshapeUpdateBatchIndex++];

                // Counts down from the first pass's figure and stops the scan at zero, so each
                // batch gets exactly the number of entries it announced. Example: with 10
                // blendshapes changed at 2 and 7, indices 2 and 7 are written and the loop breaks.
                int remainingUpdates = blendshapeUpdateBatch.blendshapeUpdateCount;
                int total = totalBlendshapeCounts[i];
                for (int blendshapeIndex = 0; blendshapeIndex < total; blendshapeIndex++)
                {
                    var weightElement = renderer.BlendShapeWeights.GetElement(blendshapeIndex);
                    if (!weightElement.GetWasChangedAndClear() && !renderer.UpdateAllBlendshapes)
                    {
                        // Because GetWasChangedAndClear is invoked even when UpdateAllBlendshapes is true,
                        // we don't need to handle it anywhere else.
                        continue;
                    }

                    ref BlendshapeUpdate blendshapeUpdate = ref blendshapeUpdates[blendshapeUpdatesIndex++];
                    blendshapeUpdate.blendshapeIndex = blendshapeIndex;
                    blendshapeUpdate.weight = weightElement.Value;

                    if (--remainingUpdates == 0)
                    {
                        break;
                    }
                }

                // Fewer changed weights than counted means the two passes disagreed, and the
                // update is aborted with diagnostic state.
                if (remainingUpdates > 0)
                {
                    throw new InvalidOperationException(
                        $"Failed to fill all expected blendshapes for skin {renderer.RenderableIndex}.\n" +
                        $"Expected: {blendshapeUpdateBatch.blendshapeUpdateCount}, Remaining to fill: {remainingUpdates}, " +
                        $"UpdateAllBlendshapes: {renderer.UpdateAllBlendshapes}, Renderable count: {renderer.RenderableBlendshapeCount}\n" +
                        $"LastAssetId: {renderer.LastMeshAssetId}, LastLoadState: {renderer.LastMeshLoadState}\n{renderer}\n" +
                        $"All updated blendshapes: {string.Join(", ", updatedBlendshapes.Select(s => s.RenderableIndex))}");
                }

                // A full resend happens once per mesh change; later updates send only changed
                // weights.
                renderer.UpdateAllBlendshapes = false;
            }

            // Final check that the flattened block was filled exactly.
            if (blendshapeUpdatesIndex != totalBlendshapeUpdates)
            {
                throw new InvalidOperationException($"Didn't fill all the blendshapes! Total: {totalBlendshapeUpdates}, Filled: {blendshapeUpdatesIndex}");
            }

            update.blendshapeUpdateBatches = lease_blendshapeUpdateBatches?.Descriptor ?? default;
            update.blendshapeUpdates = lease_blendshapeUpdates?.Descriptor ?? default;
            updatedBlendshapes.Clear();
            updateRunning = false;
            // The pooled count list is returned only when one was borrowed.
            if (totalBlendshapeCountsPool != null)
            {
                Pool.Return(ref totalBlendshapeCountsPool);
            }
        }

        /// <summary>
        /// A newly assigned renderable is always queued for bounds. It is queued for bones and
        /// blendshapes unless already queued; the Changed flags mark queued renderers and the
        /// generators clear them.
        /// </summary>
        protected override void RenderableAssigned(SkinnedMeshRenderer renderable)
        {
            base.RenderableAssigned(renderable);
            updatedBounds.Add(renderable);

            if (!renderable.BonesChanged)
            {
                updatedBones.Add(renderable);
                renderable.BonesChanged = true;
            }

            if (!renderable.BlendShapeWeightsChanged)
            {
                updatedBlendshapes.Add(renderable);
                renderable.BlendShapeWeightsChanged = true;
            }
        }

        internal void RegisterUpdatedBounds(SkinnedMeshRenderer renderer)
        {
            updatedBounds.Add(renderer);
        }

        internal void RegisterRealtimeBoundsToCompute(SkinnedMeshRenderer renderer)
        {
            realtimeBoundsToCompute.Add(renderer);
        }

        internal void RegisterUpdatedBones(SkinnedMeshRenderer renderer)
        {
            updatedBones.Add(renderer);
        }

        /// <summary>
        /// Unlike the other Register methods, this one refuses additions while its generator is
        /// running.
        /// </summary>
        internal void RegisterUpdatedBlendshapes(SkinnedMeshRenderer renderer)
        {
            if (updateRunning)
            {
                throw new InvalidOperationException($"Cannot register updated blendshape while blendshape update is being generated");
            }
            updatedBlendshapes.Add(renderer);
        }
    }
}
