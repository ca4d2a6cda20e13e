/*
 * Spatial variable whose sample is the same synced reference at every point inside the box.
 */
using Elements.Core;

namespace FenrefenEngine;

public class BoxConstantReferenceSpatialVariable<T> : BoxSpatialVariable<T> where T : class, IWorldElement {
    public readonly SyncRef<T> Reference;

    protected override T Sample(in float3 localPoint, in float3 unitScaledPoint) {
        return Reference;
    }
}
