/*
 * Extension that attaches a Short4ToShort4SwizzleDriver, letting one short4 field drive another
 * with rearranged components.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using System.CodeDom.Compiler;

namespace FenrefenEngine;

public static class Short4ToShort4SwizzleDriverExtensions
{
    public static Short4ToShort4SwizzleDriver DriveFromXYZW(this IField<short4> field, IField<short4> source, int x = 0, int y = 1, int z = 2, int w = 3)
    {
        // The driver is placed on the target field's nearest parent Slot. The default arguments
        // reproduce the identity mapping.
        Short4ToShort4SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Short4ToShort4SwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
