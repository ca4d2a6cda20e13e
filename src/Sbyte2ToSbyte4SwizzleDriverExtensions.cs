/*
 * Extension that attaches and wires an Sbyte2ToSbyte4SwizzleDriver so that a given sbyte4 field is
 * driven from an sbyte2 field.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using System.CodeDom.Compiler;

namespace FenrefenEngine;

public static class Sbyte2ToSbyte4SwizzleDriverExtensions
{
    public static Sbyte2ToSbyte4SwizzleDriver DriveFromXY(this IField<sbyte4> field, IField<sbyte2> source, int x = 0, int y = 1, int z = -1, int w = -1)
    {
        // The driver is attached to the target field's nearest parent Slot. Its index defaults
        // here match the ones OnAwake sets.
        Sbyte2ToSbyte4SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Sbyte2ToSbyte4SwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
