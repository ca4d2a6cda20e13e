/*
 * Drives a uint4 field from a uint2 source by picking output components through the index fields
 * X, Y, Z and W in OnChanges.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Uint2ToUint4SwizzleDriver : Component
{
    public readonly RelayRef<IField<uint2>> Source;

    public readonly FieldDrive<uint4> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    /// <summary>
    /// Source components 0 and 1 feed X and Y by default. Z and W hold -1, because a two-component
    /// source has no third or fourth slot.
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
            // A missing Source reads as zero. Source (10, 20) with X=1 and Y=1 makes the output
            // begin (20, 20).
            uint2 value = Source.Target?.Value ?? default(uint2);
            uint4 swizzled = new uint4(value[X], value[Y], value[Z], value[W]);
            Target.Target.Value = swizzled;
        }
    }
}
