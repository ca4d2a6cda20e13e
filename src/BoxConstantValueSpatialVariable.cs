/*
 * Spatial variable that returns its one synced value at every point in the box, whatever position
 * is sampled.
 */
namespace FenrefenEngine;

using Elements.Core;

public class BoxConstantValueSpatialVariable<T> : BoxSpatialVariable<T> {
    public readonly Sync<T> Value;
    
    public static bool IsValidGenericType => Coder<T>.IsSupported;

    protected override T Sample(in float3 localPoint, in float3 unitScaledPoint) {
        return Value;
    }
}
