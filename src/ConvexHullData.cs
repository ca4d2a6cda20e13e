/*
 * Produces convex hull physics data for a mesh in one of two ways: computing it from the mesh data
 * under a read lock, or reading it back from a serialized file. Each result is paired with the
 * mesh version read before the work started.
 */
using BepuPhysics.Collidables;
using Elements.Assets;
using Elements.Core;
using System.IO;
using System.Threading.Tasks;

namespace FenrefenEngine;

public class ConvexHullData : MeshPhysicsData<ConvexHullBepuData>
{
    /// <summary>
    /// Data counts as ready only when the base conditions hold and the stored hull center is valid.
    /// </summary>
    public override bool DataReady => base.DataReady && _data.center.IsValid();

    protected override MeshVariantDescriptor GenerateDescriptor(MeshMetadata metadata) => new(MeshDataType.Convex, MeshCompression.LZ4Minimum, 2);

    protected override async Task<(ConvexHullBepuData, int)> BuildData()
    {
        // Request the read lock, which communicates to FenrefenEngine that we want to read and
        // should delay updates to this asset
        await Mesh.RequestReadLock(this);
        // The version is captured while the read lock is held and before the hull is computed, so
        // the returned data is tagged with the mesh state it was built from.
        int version = Mesh.Version;
        // The hull builder can release the read lock early through the callback below. This flag
        // lets the finally block skip a second release, while still releasing the lock if
        // computation throws before the callback runs.
        bool _lockReleased = false;
        try
        {
            BepuMeshHelper.ComputeConvexHull(Mesh.Data,
                bufferPool,
                _bufferLock,
                () =>
                {
                    Mesh.ReleaseReadLock(this);
                    _lockReleased = true;
                },
            out var convexHull,
            out var hullCenter);

            return (new ConvexHullBepuData()
            {
                center = hullCenter,
                convexHull = convexHull
            }, version);
        }
        finally
        {
            if (!_lockReleased)
            {
                Mesh.ReleaseReadLock(this);
            }
        }
    }

    protected override async Task<(ConvexHullBepuData, int)> LoadData(string file)
    {
        // The version is read before deserializing so the loaded data carries the mesh version
        // current when loading began.
        int version = Mesh.Version;
        using (var fileStream = File.OpenRead(file))
        {
            BepuMeshHelper.DeserializeConvexHull(MeshCompression.LZ4Minimum, fileStream, bufferPool, _bufferLock, out var data);
            return (data, version);
        }
    }

    protected override void Free(ref ConvexHullBepuData data)
    {
        data.convexHull.Dispose(bufferPool);
    }
}
