/*
 * Extension that attaches a Ulong4ToUlong4SwizzleDriver so that one ulong4 field drives another
 * with a chosen component order.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using System.CodeDom.Compiler;

namespace FenrefenEngine;

public static class Ulong4ToUlong4SwizzleDriverExtensions
{
    public static Ulong4ToUlong4SwizzleDriver DriveFromXYZW(this IField<ulong4> field, IField<ulong4> source, int x = 0, int y = 1, int z = 2, int w = 3)
    {
        // The driver is attached to the target field's nearest parent Slot. The default arguments
        // copy the source unchanged.
        Ulong4ToUlong4SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Ulong4ToUlong4SwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
