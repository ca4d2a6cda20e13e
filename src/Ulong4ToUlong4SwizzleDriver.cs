/*
 * Drives a ulong4 field from another ulong4 field, reordering or duplicating components as chosen
 * by X, Y, Z and W.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Ulong4ToUlong4SwizzleDriver : Component
{
    public readonly RelayRef<IField<ulong4>> Source;

    public readonly FieldDrive<ulong4> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    /// <summary>
    /// Indices 0 through 3 make the default an identity copy of the source.
    /// </summary>
    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        Z.Value = 2;
        W.Value = 3;
    }

    protected override void OnChanges()
    {
        if (Target.IsLinkValid)
        {
            // A null source yields zeros. With W=0 and the other indices at their defaults, (5, 6,
            // 7, 8) becomes (5, 6, 7, 5).
            ulong4 value = Source.Target?.Value ?? default(ulong4);
            ulong4 swizzled = new ulong4(value[X], value[Y], value[Z], value[W]);
            Target.Target.Value = swizzled;
        }
    }
}
