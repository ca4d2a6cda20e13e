/*
 * Attaches a Double4ToDoubleQSwizzleDriver to the nearest parent Slot of the given doubleQ field
 * and points it at the double4 source; the defaults 0 to 3 copy the components in order.
 */
using Elements.Core;
namespace FenrefenEngine;

public static class Double4ToDoubleQSwizzleDriverExtensions
{
    public static Double4ToDoubleQSwizzleDriver DriveFromXYZW(this IField<doubleQ> field, IField<double4> source, int x = 0, int y = 1, int z = 2, int w = 3)
    {
        Double4ToDoubleQSwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Double4ToDoubleQSwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
