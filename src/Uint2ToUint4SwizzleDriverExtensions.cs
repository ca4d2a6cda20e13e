/*
 * Extension that attaches a Uint2ToUint4SwizzleDriver and links it from a uint2 field to a uint4
 * target field.
 */
using System.Runtime.CompilerServices;
using Elements.Core;
using System.CodeDom.Compiler;

namespace FenrefenEngine;

public static class Uint2ToUint4SwizzleDriverExtensions
{
    public static Uint2ToUint4SwizzleDriver DriveFromXY(this IField<uint4> field, IField<uint2> source, int x = 0, int y = 1, int z = -1, int w = -1)
    {
        // The component goes on the Slot nearest the target field. The passed indices replace the
        // OnAwake defaults.
        Uint2ToUint4SwizzleDriver component = field.FindNearestParent<Slot>().AttachComponent<Uint2ToUint4SwizzleDriver>();
        component.Source.Target = source;
        component.Target.Target = field;
        component.X.Value = x;
        component.Y.Value = y;
        component.Z.Value = z;
        component.W.Value = w;
        return component;
    }
}
