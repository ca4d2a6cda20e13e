/*
 * Attaches a Float3ToFloatQSwizzleDriver to the floatQ field's nearest parent Slot, links it to
 * the float3 source and the field, and stores the indices, by default 0, 1, 2, -1.
 */
using Elements.Core;
namespace FenrefenEngine;

public static class Float3ToFloatQSwizzleDriverExtensions
{
    public static Float3ToFloatQSwizzleDriver DriveFromXYZ(this IField<floatQ> field, IField<float3> source, int x = 0, int y = 1, int z = 2, int w = -1)
    {
        Float3ToFloatQSwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Float3ToFloatQSwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
