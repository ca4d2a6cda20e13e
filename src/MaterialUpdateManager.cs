/*
 * Gathers materials and property blocks queued from any thread and packs their pending changes
 * into one batch for the renderer. ProcessUpdate drains both queues through a single
 * MaterialUpdateWriter and keeps only providers whose update was generated. It then allocates a
 * bit buffer with one bit per kept provider. The lists, leases and buffer go to a
 * MaterialUpdateData, which finishes the batch once it completes.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class MaterialUpdateManager
{
    public RenderSystem RenderSystem => Engine.RenderSystem;
    public Engine Engine => World.Engine;
    public World World => RenderManager.World;
    public RenderManager RenderManager { get; private set; }

    /// <summary>
    /// Concurrent queues let providers register from other threads; duplicates are not filtered
    /// here, and the next ProcessUpdate drains each queue fully.
    /// </summary>
    private ConcurrentQueue<MaterialProvider> _materialsToUpdate = new ConcurrentQueue<MaterialProvider>();
    private ConcurrentQueue<MaterialPropertyBlockProvider> _propertyBlocksToUpdate = new ConcurrentQueue<MaterialPropertyBlockProvider>();

    public MaterialUpdateManager(RenderManager renderManager)
    {
        RenderManager = renderManager;
    }

    internal void RegisterMaterialToUpdate(MaterialProvider provider)
    {
        _materialsToUpdate.Enqueue(provider);
    }

    internal void RegisterPropertyBlockToUpdate(MaterialPropertyBlockProvider provider)
    {
        _propertyBlocksToUpdate.Enqueue(provider);
    }

    public void ProcessUpdate()
    {
        MaterialsUpdateBatch batch = new MaterialsUpdateBatch();
        List<SharedMemoryBlockLease> memoryBlocks = Pool.BorrowList<SharedMemoryBlockLease>();
        MaterialUpdateWriter writer = new MaterialUpdateWriter(this, batch, memoryBlocks);

        var updatingMaterials = Pool.BorrowList<MaterialProvider>();
        var updatingPropertyBlocks = Pool.BorrowList<MaterialPropertyBlockProvider>();

        // Collect materials that need updating
        while (_materialsToUpdate.TryDequeue(out var material))
        {
            // Material might be been destroyed or changed since marked
            if (material.IsRemoved)
            {
                // Removed providers are dropped without clearing their update status.
                continue;
            }

            if (material.Asset == null)
            {
                // With no asset there is nothing to write to, so the pending status is cleared and
                // the provider dropped.
                material.ClearUpdateStatus();
                continue;
            }

            // Writes into the shared writer; a false result leaves the provider out of the batch,
            // so it gets no bit.
            if (!material.GenerateMaterialUpdate(ref writer))
            {
                continue;
            }

            updatingMaterials.Add(material);
        }

        while (_propertyBlocksToUpdate.TryDequeue(out var propertyBlock))
        {
            // Material might be been destroyed or changed since marked
            if (propertyBlock.IsRemoved)
            {
                continue;
            }

            if (propertyBlock.Asset == null)
            {
                propertyBlock.ClearUpdateStatus();
                continue;
            }

            if (!propertyBlock.GeneratePropertyBlockUpdate(ref writer))
            {
                continue;
            }

            updatingPropertyBlocks.Add(propertyBlock);
        }

        // And none of the materials or property blocks were valid to update, we don't need to do anything else
        if (updatingMaterials.Count == 0 && updatingPropertyBlocks.Count == 0)
        {
            Pool.Return(ref updatingMaterials);
            Pool.Return(ref updatingPropertyBlocks);
            return;
        }

        // Materials were collected before property blocks, so this count is where property block
        // bits begin in the changed-bit buffer.
        batch.materialUpdateCount = updatingMaterials.Count;

        // Finalize the last update
        writer.FinalizeUpdate();

        // Allocate the final buffer
        var minBufferSize = BitSpan.ComputeMinimumBufferLength(updatingMaterials.Count + updatingPropertyBlocks.Count);
        // Sized for one bit per kept provider; the lease travels in MaterialUpdateData, which
        // disposes it after notifying the providers.
        var buffer = RenderSystem.AllocateBlock<uint>(minBufferSize, false, this);
        batch.instanceChangedBuffer = buffer.Descriptor;

        MaterialUpdateData data = new MaterialUpdateData(World, updatingMaterials, updatingPropertyBlocks, buffer, memoryBlocks);

        RenderSystem.Materials.SendMaterialUpdateBatch(batch, data);
    }
}
