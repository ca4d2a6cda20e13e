/*
 * Drives a ulong4 field from a ulong2 source. Each output component is selected by the source
 * index stored in X, Y, Z or W.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Ulong2ToUlong4SwizzleDriver : Component
{
    public readonly RelayRef<IField<ulong2>> Source;

    public readonly FieldDrive<ulong4> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    /// <summary>
    /// X and Y default to source components 0 and 1. Z and W get -1, since a ulong2 has only
    /// indices 0 and 1.
    /// </summary>
    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        Z.Value = -1;
        W.Value = -1;
    }

    protected override void OnChanges()
    {
        if (Target.IsLinkValid)
        {
            // An unset Source gives the zero vector. X=1 and Y=0 on (3, 8) start the output (8,
            // 3).
            ulong2 value = Source.Target?.Value ?? default(ulong2);
            ulong4 swizzled = new ulong4(value[X], value[Y], value[Z], value[W]);
            Target.Target.Value = swizzled;
        }
    }
}
