/*
 * Attaches a Float2ToColorSwizzleDriver to the color field's nearest parent Slot, links the float2
 * source and the target, and stores the indices, which default to 0, 1, -1, -1.
 */
using Elements.Core;
namespace FenrefenEngine;

public static class Float2ToColorSwizzleDriverExtensions
{
    public static Float2ToColorSwizzleDriver DriveFromXY(this IField<color> field, IField<float2> source, int x = 0, int y = 1, int z = -1, int w = -1)
    {
        Float2ToColorSwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Float2ToColorSwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
