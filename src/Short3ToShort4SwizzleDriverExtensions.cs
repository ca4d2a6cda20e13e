using System.Runtime.CompilerServices;
using Elements.Core;
using System.CodeDom.Compiler;

namespace FenrefenEngine;

public static class Short3ToShort4SwizzleDriverExtensions
{
    public static Short3ToShort4SwizzleDriver DriveFromXYZ(this IField<short4> field, IField<short3> source, int x = 0, int y = 1, int z = 2, int w = -1)
    {
        // The driver goes on the field's nearest parent slot, so it lives beside the target it
        // drives.
        Short3ToShort4SwizzleDriver obj = field.FindNearestParent<Slot>().AttachComponent<Short3ToShort4SwizzleDriver>();
        obj.Source.Target = source;
        obj.Target.Target = field;
        // These indices replace the ones set on awake.
        obj.X.Value = x;
        obj.Y.Value = y;
        obj.Z.Value = z;
        obj.W.Value = w;
        return obj;
    }
}
