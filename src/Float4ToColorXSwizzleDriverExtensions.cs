/*
 * Attaches a Float4ToColorXSwizzleDriver to the nearest parent Slot of a colorX field, links the
 * float4 source and the field, and writes x, y, z and w into its synced indices.
 */
using Elements.Core;
using Renderite.Shared;
namespace FenrefenEngine;

public static class Float4ToColorXSwizzleDriverExtensions
{
    public static Float4ToColorXSwizzleDriver DriveFromXYZW(this IField<colorX> field, IField<float4> source, int x = 0, int y = 1, int z = 2, int w = 3)
    {
        Float4ToColorXSwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Float4ToColorXSwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
