/*
 * Extension that attaches and configures an Sbyte3ToSbyte4SwizzleDriver, linking an sbyte3 source
 * to an sbyte4 target field.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using System.CodeDom.Compiler;

namespace FenrefenEngine;

public static class Sbyte3ToSbyte4SwizzleDriverExtensions
{
    public static Sbyte3ToSbyte4SwizzleDriver DriveFromXYZ(this IField<sbyte4> field, IField<sbyte3> source, int x = 0, int y = 1, int z = 2, int w = -1)
    {
        // The component goes on the Slot nearest to the target field. The source, target and all
        // four indices are then set on the returned driver.
        Sbyte3ToSbyte4SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Sbyte3ToSbyte4SwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
