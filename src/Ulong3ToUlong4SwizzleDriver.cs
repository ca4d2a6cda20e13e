/*
 * Drives a ulong4 field from a ulong3 source, choosing each output component through the indices
 * X, Y, Z and W whenever OnChanges runs.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Ulong3ToUlong4SwizzleDriver : Component
{
    public readonly RelayRef<IField<ulong3>> Source;

    public readonly FieldDrive<ulong4> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    /// <summary>
    /// The defaults copy source components 0, 1 and 2. W gets -1 because the source has no fourth
    /// component.
    /// </summary>
    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        Z.Value = 2;
        W.Value = -1;
    }

    protected override void OnChanges()
    {
        if (Target.IsLinkValid)
        {
            // Nothing is written while the Target link is invalid. Otherwise a missing Source is
            // treated as a zero ulong3.
            ulong3 value = Source.Target?.Value ?? default(ulong3);
            ulong4 swizzled = new ulong4(value[X], value[Y], value[Z], value[W]);
            Target.Target.Value = swizzled;
        }
    }
}
