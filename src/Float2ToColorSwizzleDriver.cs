/*
 * Drives a color field from a float2 field, taking each of the four color components from the
 * source component indexed by X, Y, Z or W.
 */
using Elements.Core;
namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Float2ToColorSwizzleDriver : Component
{
    public readonly RelayRef<IField<float2>> Source;

    public readonly FieldDrive<color> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        // A float2 has only indices 0 and 1, so what -1 yields for Z and W is up to the float2
        // indexer.
        Z.Value = -1;
        W.Value = -1;
    }

    protected override void OnChanges()
    {
        if (!Target.IsLinkValid)
        {
            return;
        }
        float2 value = Source.Target?.Value ?? default(float2);
        color swizzled = new color(value[(int)X], value[(int)Y], value[(int)Z], value[(int)W]);
        Target.Target.Value = swizzled;
    }

    public static Float2ToColorSwizzleDriver __New()
    {
        return new Float2ToColorSwizzleDriver();
    }
}
