/*
 * Drives a colorX field from a float3 field, building an sRGB colorX whose four components come
 * from the source at the indices held in X, Y, Z and W.
 */
using Elements.Core;
using Renderite.Shared;
namespace FenrefenEngine;

[Category("Relations/Swizzle Drivers")]
public class Float3ToColorXSwizzleDriver : Component
{
    public readonly RelayRef<IField<float3>> Source;

    public readonly FieldDrive<colorX> Target;

    public readonly Sync<int> X;

    public readonly Sync<int> Y;

    public readonly Sync<int> Z;

    public readonly Sync<int> W;

    protected override void OnAwake()
    {
        X.Value = 0;
        Y.Value = 1;
        Z.Value = 2;
        // A float3 has indices 0 to 2 only, so W starts at -1 and the float3 indexer decides what
        // that reads.
        W.Value = -1;
    }

    protected override void OnChanges()
    {
        if (!Target.IsLinkValid)
        {
            return;
        }
        float3 value = Source.Target?.Value ?? default(float3);
        colorX swizzled = new colorX(value[(int)X], value[(int)Y], value[(int)Z], value[(int)W], ColorProfile.sRGB);
        Target.Target.Value = swizzled;
    }

    public static Float3ToColorXSwizzleDriver __New()
    {
        return new Float3ToColorXSwizzleDriver();
    }
}
