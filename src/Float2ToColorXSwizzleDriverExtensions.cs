/*
 * Creates a Float2ToColorXSwizzleDriver on the nearest parent Slot of a colorX field, links it to
 * the float2 source and the field, and copies the four indices into its synced values.
 */
using Elements.Core;
using Renderite.Shared;
namespace FenrefenEngine;

public static class Float2ToColorXSwizzleDriverExtensions
{
    public static Float2ToColorXSwizzleDriver DriveFromXY(this IField<colorX> field, IField<float2> source, int x = 0, int y = 1, int z = -1, int w = -1)
    {
        Float2ToColorXSwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Float2ToColorXSwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
