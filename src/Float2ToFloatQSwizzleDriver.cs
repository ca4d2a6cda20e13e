/*
 * Drives a floatQ field from a float2 field by reading each of the four floatQ components from the
 * source at the index stored in X, Y, Z or W.
 */
using Elements.Core;
namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Float2ToFloatQSwizzleDriver : Component
{
    public readonly RelayRef<IField<float2>> Source;

    public readonly FieldDrive<floatQ> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        Z.Value = -1;
        W.Value = -1;
    }

    protected override void OnChanges()
    {
        if (!Target.IsLinkValid)
        {
            return;
        }
        // With no source linked, default(float2) is swizzled, so the target is still overwritten.
        float2 value = Source.Target?.Value ?? default(float2);
        floatQ swizzled = new floatQ(value[(int)X], value[(int)Y], value[(int)Z], value[(int)W]);
        Target.Target.Value = swizzled;
    }

    public static Float2ToFloatQSwizzleDriver __New()
    {
        return new Float2ToFloatQSwizzleDriver();
    }
}
