/*
 * Extension that attaches a Short2ToShort4SwizzleDriver and binds it between a short2 source and a
 * short4 target field.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using System.CodeDom.Compiler;

namespace FenrefenEngine;

public static class Short2ToShort4SwizzleDriverExtensions
{
    public static Short2ToShort4SwizzleDriver DriveFromXY(this IField<short4> field, IField<short2> source, int x = 0, int y = 1, int z = -1, int w = -1)
    {
        // The component is attached to the target field's nearest parent Slot. The given indices
        // overwrite the ones set in OnAwake.
        Short2ToShort4SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Short2ToShort4SwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
