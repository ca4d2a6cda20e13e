/*
 * Drives a floatQ field from a float3 field by reading each of its four components from the source
 * at the index stored in X, Y, Z or W.
 */
using Elements.Core;
namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Float3ToFloatQSwizzleDriver : Component
{
    public readonly RelayRef<IField<float3>> Source;

    public readonly FieldDrive<floatQ> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        Z.Value = 2;
        W.Value = -1;
    }

    protected override void OnChanges()
    {
        // Without a valid drive link the method returns before reading the source or writing the
        // target.
        if (!Target.IsLinkValid)
        {
            return;
        }
        float3 value = Source.Target?.Value ?? default(float3);
        floatQ swizzled = new floatQ(value[(int)X], value[(int)Y], value[(int)Z], value[(int)W]);
        Target.Target.Value = swizzled;
    }

    public static Float3ToFloatQSwizzleDriver __New()
    {
        return new Float3ToFloatQSwizzleDriver();
    }
}
