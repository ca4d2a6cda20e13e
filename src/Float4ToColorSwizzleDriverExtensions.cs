/*
 * Attaches a Float4ToColorSwizzleDriver to the color field's nearest parent Slot, links the float4
 * source and that field, and stores indices that default to 0 to 3, a straight copy.
 */
using Elements.Core;
namespace FenrefenEngine;

public static class Float4ToColorSwizzleDriverExtensions
{
    public static Float4ToColorSwizzleDriver DriveFromXYZW(this IField<color> field, IField<float4> source, int x = 0, int y = 1, int z = 2, int w = 3)
    {
        Float4ToColorSwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Float4ToColorSwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
