/*
 * Holds one sent material batch's bookkeeping until it completes. Completed hands RunCompleted to
 * the world's synchronous execution. RunCompleted reads the changed-bit buffer and passes each
 * provider its bit. It then returns the pooled lists and disposes every shared memory lease held
 * for the batch.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class MaterialUpdateData
{
    private World _world;
    private List<MaterialProvider> _updatingMaterials;
    private List<MaterialPropertyBlockProvider> _updatingPropertyBlocks;
    private SharedMemoryBlockLease<uint> _instanceChangedBuffer;
    private List<SharedMemoryBlockLease> _memoryBlocks;

    public MaterialUpdateData(World world, List<MaterialProvider> updatingMaterials, List<MaterialPropertyBlockProvider> updatingBlocks, SharedMemoryBlockLease<uint> instanceChangedBuffer, List<SharedMemoryBlockLease> memoryBlocks)
    {
        _world = world;
        _updatingMaterials = updatingMaterials;
        _updatingPropertyBlocks = updatingBlocks;
        _instanceChangedBuffer = instanceChangedBuffer;
        _memoryBlocks = memoryBlocks;
    }

    // Called from the background thread
    public void Completed()
    {
        _world.RunSynchronously(RunCompleted, false);
    }

    private void RunCompleted()
    {
        // One bit per provider, in the order the providers were kept by ProcessUpdate.
        var data = SharedMemoryBlockLeaseHelper.AccessData(_instanceChangedBuffer);
        BitSpan mask = new BitSpan(data);
        for (int i = 0; i < _updatingMaterials.Count; i++)
        {
            _updatingMaterials[i].MaterialAssetUpdated(mask[i]);
        }

        for (int i = 0; i < _updatingPropertyBlocks.Count; i++)
        {
            // Property block bits follow all material bits: with 3 materials and 2 blocks, the
            // blocks read bits 3 and 4.
            _updatingPropertyBlocks[i].MaterialAssetUpdated(mask[_updatingMaterials.Count + i]);
        }

        // The leases disposed below include every chunk the writer allocated for this batch, so
        // nothing may read them after this point.
        Pool.Return(ref _updatingMaterials);
        Pool.Return(ref _updatingPropertyBlocks);
        _instanceChangedBuffer.Dispose();
        _instanceChangedBuffer = null;

        // Free all the allocated memory blocks
        for (int i = _memoryBlocks.Count - 1; i >= 0; i--)
        {
            _memoryBlocks[i].Dispose();
        }
        Pool.Return(ref _memoryBlocks);
    }
}
