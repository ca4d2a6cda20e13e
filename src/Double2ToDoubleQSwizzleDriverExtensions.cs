/*
 * Sets up a Double2ToDoubleQSwizzleDriver in one call: it attaches the driver to the nearest
 * parent Slot of the driven field, links source and target, and stores the four indices.
 */
using Elements.Core;
namespace FenrefenEngine;

public static class Double2ToDoubleQSwizzleDriverExtensions
{
    public static Double2ToDoubleQSwizzleDriver DriveFromXY(this IField<doubleQ> field, IField<double2> source, int x = 0, int y = 1, int z = -1, int w = -1)
    {
        Double2ToDoubleQSwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Double2ToDoubleQSwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
